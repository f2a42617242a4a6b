/*
 * Reads DropBox users and turns each into packets: a user packet and one membership packet per
 * distinct group. GetItemsAsync picks its source from the type of the default API user, either
 * that single current user or every cached team member. ConvertItemAsync then runs once per user,
 * and two separate include switches decide which kinds of packet come out.
 */
using System.Collections.Immutable;
using App.Strings;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DropBox.Caching;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DropBox.Agents;

internal class UserAgent : Agent<UserJsonBase, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    public required TeamMemberApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJsonBase Input, QueryExtractorInputContext InputContext)
    {
        // The same id, including the fallback text when the account id is missing, is used for the
        // user packet and for every membership packet, so the two stay linked.
        string userId = Input.Account_Id ?? StringTable.GetText21();
        if (Include_User.IsEnabled())
        {
            // A verified, enabled account keeps Active; for example Email_Verified true with
            // Disabled false gives Active.
            PacketStatus packetStatus = PacketStatus.Active;
            // The later checks win: disabled beats unverified, so an unverified disabled account
            // ends up Archived.
            if (!Input.Email_Verified)
            {
                packetStatus = PacketStatus.Prospective;
            }
            if (Input.Disabled)
            {
                packetStatus = PacketStatus.Archived;
            }
            yield return new Frame<UserPacket>
            {
                Original = 
                {
                    Status = packetStatus,
                    Id = userId,
                    ReferenceCode = (Input.Name?.Abbreviated_Name ?? StringTable.GetText21()),
                    FullName = (Input.Name?.Display_Name ?? StringTable.GetText21()),
                    FirstName = (Input.Name?.Given_Name ?? StringTable.GetText21()),
                    LastName = (Input.Name?.Surname ?? StringTable.GetText21()),
                    Email = (Input.Email ?? StringTable.GetText21())
                },
                Source = 
                {
                    Content = Agent<UserJsonBase, Include_Any>.Serialize(Input)
                }
            }.Create();
        }
        // Membership packets are gated on their own, so they can still be emitted when the user
        // packet itself is switched off.
        if (!Include_UserCategoryParticipatingUser.IsEnabled())
        {
            yield break;
        }
        // Only team-member input carries groups; any other input passes null into EmptyIfNull.
        // Distinct drops repeated group ids, so each user and group pair yields one packet.
        foreach (string group in ((Input as TeamMemberJson)?.Groups).EmptyIfNull().Distinct().ToImmutableArray())
        {
            yield return new Frame<UserCategoryParticipatingEntityPacket>
            {
                Original = 
                {
                    Id = Frame.AggregateId(new string[2]
                    {
                        userId,
                        group
                    }),
                    UserCategory = 
                    {
                        Id = group
                    },
                    Participant = 
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = userId
                    }
                }
            }.Create();
        }
    }

    protected override async IAsyncEnumerable<UserJsonBase> GetItemsAsync(CancellationToken Token)
    {
        // A current-user session yields just that one user.
        if (ApiClients.DefaultUser is CurrentUserJson currentUserJson)
        {
            yield return currentUserJson;
        }
        else
        {
            // Any default user that is neither a current user nor an admin produces no items.
            if (!(ApiClients.DefaultUser is CurrentAdminJson))
            {
                yield break;
            }
            // An admin session lists every team member held in the cache.
            foreach (TeamMemberJson item in Cache.Value)
            {
                yield return item;
            }
        }
    }
}
