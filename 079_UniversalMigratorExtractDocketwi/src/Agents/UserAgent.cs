/*
 * Converts each cached legacy user into up to two packets: a UserPacket carrying name, contact and
 * audit data, and an OfficeParticipatingEntityPacket linking the user to an office. Each packet is
 * gated by its own include switch, so either, both or neither may be emitted per user. Users come
 * from UserCache rather than a query. Name, phone, fax and title are read from the matching
 * UserProfileCache entry rather than from the user record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

    /// <summary>
    /// Serves directly as the item source through GetItemsAsync.
    /// </summary>
    public required UserCache Cache { protected get; init; }

    /// <summary>
    /// Looked up by user id; when no profile exists, fax and title become empty strings.
    /// </summary>
    public required UserProfileCache UserProfiles { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        string Legacy_Id = $"{Input.Id}";

        // Reused by the office link as both the AggregateId prefix and the participant type.
        string Legacy_EntityType = MigrationDbContextTables.UserPacket;

        if (Include_User.IsEnabled())
        {
            UserProfile? userProfile = UserProfiles.ById.TryGetValue(Input.Id);

            // Note: Input.Last_Name + Input.First_Name is sometimes empty
            PersonName Legacy_Name = new(userProfile?.LastName, userProfile?.FirstName, userProfile?.MiddleName);
            
            // Status is Deleted whenever Deleted_At holds a value. Phone lists cell before main
            // and drops blank entries before Coalesce reduces them to one value.
            yield return new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.Deleted_At == null ? PacketStatus.Active : PacketStatus.Deleted,

                    Id = Legacy_Id,

                    FullName = Legacy_Name.Full,
                    FirstName = Legacy_Name.First,
                    MiddleName = Legacy_Name.MiddleString(),
                    LastName = Legacy_Name.Last,

                    Email = Input.Email,

                    Fax = userProfile?.Phone_Fax ?? "",

                    Phone = new[] { userProfile?.Phone_Cell, userProfile?.Phone_Main }.WhereIsNotBlank().Coalesce(),

                    Title = userProfile?.Title ?? "",

                    Created =
                    {
                        At = Input.Created_At
                    },

                    Updated =
                    {
                        At = Input.Updated_At
                    }
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }

        if (Include_OfficeParticipatingUser.IsEnabled())
        {
            // Id combines the entity type and legacy id through Frame.AggregateId, giving one link
            // id per user. Unlike the user packet, this frame goes through CreateIfValid instead
            // of Create.
            yield return new Frame<OfficeParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Legacy_EntityType, Legacy_Id),

                    Office =
                    {
                        Id = GetOfficeId(Input.OfficeId)
                    },

                    Participant =
                    {
                        Type = Legacy_EntityType,
                        Id = Legacy_Id
                    }
                }
            }.CreateIfValid();
        }
    }

    /// <summary>
    /// Ignores the token and returns the cache itself as the stream of users to convert.
    /// </summary>
    protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
        => Cache;
}
