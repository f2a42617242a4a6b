/*
 * Turns each service principal from the cached query into migration packets. Each one becomes a
 * UserPacket that describes it as a user, plus one UserCategoryParticipatingEntityPacket for each
 * directory object it is a member of. Each kind is produced only when its Include setting is
 * enabled, and packets are streamed one at a time through yield.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Graph.Models;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Graph.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Graph.Agents;


class ServicePrincipalAgent : Agent<ServicePrincipal, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    public required ServicePrincipalApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(ServicePrincipal Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        string UserId = Input.Id ?? Guid.Empty.ToString();

        // Used as the participant type, so membership packets refer to the user packets emitted
        // above.
        string UserType = MigrationDbContextTables.UserPacket;

        /// Users

        if (Include_User.IsEnabled())
        {
            // Blank names are dropped before Coalesce reduces AppDisplayName and DisplayName to a
            // single FullName.
            string FullName = new[] { Input.AppDisplayName, Input.DisplayName }.WhereIsNotBlank().Coalesce();

            // An unset AccountEnabled counts as enabled, so only an explicit false gives Inactive.
            // DeletedDateTime is converted to UTC when present and left null otherwise.
            yield return new Frame<UserPacket>()
            {
                Original =
                {
                    Status = Input.AccountEnabled ?? true
                        ? PacketStatus.Active
                        : PacketStatus.Inactive,
                    Id = UserId,
                    FullName = FullName,
                    Deleted =
                    {
                        At = Input.DeletedDateTime?.UtcDateTime
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            }.Create();
        }

        /// UserCategoryParticipatingUser

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            // A null MemberOf is treated as empty, so such a principal yields no membership
            // packets.
            foreach (DirectoryObject Entity in Input.MemberOf.EmptyIfNull())
            {
                string EntityId = Entity.Id ?? Guid.Empty.ToString();

                // The packet id is aggregated from the user and entity ids, so the same principal
                // in the same entity always gets the same id.
                yield return new Frame<UserCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(UserId, EntityId),
                        UserCategory =
                        {
                            Id = EntityId,
                        },
                        Participant =
                        {
                            Type = UserType,
                            Id = UserId,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Entity)
                    },
                }.Create();
            }
        }
    }

    /// <summary>
    /// Items come straight from the injected ServicePrincipalApiQuery, which is enumerated as the
    /// sequence of service principals.
    /// </summary>
    protected override IAsyncEnumerable<ServicePrincipal> GetItemsAsync(CancellationToken Token)
        => Cache;
}
