/*
 * Extracts users from Practice Panther. GetItemsAsync hands the injected cache straight to the
 * base Agent as the item sequence. ConvertItemAsync turns each UserJson into one UserPacket frame
 * that carries the mapped name and email fields, a packet status and the serialized source JSON.
 */
using System.Collections.Immutable;
using System.Text.Json;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    /// <summary>
    /// Extract users from Practice Panther.
    /// No FeatureDependency is applied.
    /// </summary>
    internal class UserAgent <
        TCache,
        TPacketStatusProvider >
        : Agent <
            UserJson,
            Include_User,
            TPacketStatusProvider >
        where TCache :
            IAsyncEnumerable <
                UserJson >
        where TPacketStatusProvider :
            PacketStatusProvider
    {
        /// <summary>
        /// Enumerated directly as the source of users; any IAsyncEnumerable of UserJson satisfies
        /// the constraint.
        /// </summary>
        public required TCache
            Cache
        { protected get; init; }

        protected override async
        IAsyncEnumerable <
            Object > ConvertItemAsync (
            UserJson Input,
            QueryExtractorInputContext InputContext
            )
        {
            var Status = GetPacketStatus (
                Input
                );

            var ReturnValue = new Frame <
                UserPacket > ();

            ReturnValue.Original.Id =
                Input.Id;
            ReturnValue.Original.Status =
                Status;
            // A missing display name becomes an empty string rather than null, while the name
            // parts and email go through Coalesce instead.
            ReturnValue.Original.FullName =
                Input.Display_Name
                ?? string.Empty;
            ReturnValue.Original.FirstName =
                Input.First_Name.Coalesce ();
            ReturnValue.Original.MiddleName =
                Input.Middle_Name.Coalesce ();
            ReturnValue.Original.LastName =
                Input.Last_Name.Coalesce ();
            ReturnValue.Original.Email =
                Input.Email.Coalesce ();

            // The whole input is serialized into Source.Content, so the raw record travels with
            // the mapped fields.
            ReturnValue.Source.Content =
                Serialize (
                    Input
                    );

            // Create builds the packet from the filled frame, and exactly one object is yielded
            // for each input user.
            var iReturnValue =
                ReturnValue.Create ();

            yield return
                iReturnValue;

            yield break;
        }

        protected override
        IAsyncEnumerable <
            UserJson > GetItemsAsync (
            CancellationToken Token
            )
        {
            // The cache is returned without being enumerated, so reading happens only when the
            // caller iterates it.
            return
                Cache;
        }
    }
}
