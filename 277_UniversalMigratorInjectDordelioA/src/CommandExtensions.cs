/*
 * Extension methods that fill optional command fields from the source frame before the command is
 * sent. WithMeta stamps creation and modification times, and WithAuthor sets a note's user name.
 * Both return the command unchanged when nothing applies.
 */
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
    static class CommandExtensions
    {
        /// <summary>
        /// Only a NoteCommand gets a user name: the packet's creator id is mapped to a stored user
        /// result. A missing or blank id or name leaves the command as it is.
        /// </summary>
        public static TCommand WithAuthor<TCommand, TPacket>(this TCommand This, Frame<TPacket> Source, Map_Id_To_Result<UserPacket, string> Users)
            where TCommand : CommandBase
            where TPacket : Packet, new()
        {
            TCommand rv = This;
            var userId = Source.Final.Created_By_Computed();
            if (userId is not null && userId.IsNotBlank())
            {
                var userName = Users.Id_To_Value.TryGetValue(userId);
                if (userName is not null && userName.IsNotBlank())
                {
                    if (rv is NoteCommand x)
                    {
                        rv = (x with { UserName = userName }) as TCommand;
                    }
                }
            }
            return rv;
        }

        public static TCommand WithMeta<TCommand, TPacket>(this TCommand This, Frame<TPacket> Source)
            where TCommand : CommandBase
            where TPacket : Packet, new()
        {
            TCommand rv = This;

            // For a note built from a NotePacket, the note's own Date becomes DateCreated before
            // the generic timestamps below, so it takes precedence over Created_At. A DateCreated
            // that is already present is kept.
            if (This is NoteCommand x)
            {
                if (Source is Frame <NotePacket> y && !x.DateCreated.IsPresent)
                {
                    if (y.Final.Date is DateTimeOffset is_date)
                    {
                        x = x with
                        {
                            DateCreated = is_date
                        };
                        rv = x as TCommand;
                    }
                }
            }

            // Each timestamp is copied only when the command lacks it, so values set by the caller
            // or by the note step above are never overwritten.
            if (rv is JsonCommandBase jcb)
            {
                var created_at = Source.Final.Created_At_Computed();
                var updated_at = Source.Final.Updated_At_Computed();

                if (created_at is DateTimeOffset dt_created
                    && !jcb.DateCreated.IsPresent)
                {
                    jcb = jcb with { DateCreated = dt_created };
                }

                if (updated_at is DateTimeOffset dt_updated
                   && !jcb.DateModified.IsPresent)
                {
                    jcb = jcb with { DateModified = dt_updated };
                }

                rv = jcb as TCommand;
            }

            return rv;
        }
    }
}
