/*
 * Turns each cached group record into a user-category packet plus one participation packet per
 * member. The two outputs are gated by separate include switches, so either can be emitted without
 * the other. Participation packets point back to the category through the same group id string
 * that the category packet uses as its own Id.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

using System.Collections.Generic;
using System.Linq;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class GroupAgent : Agent<GroupJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    public required GroupApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        string Path = $"{Input.Id}";

        if (Include_UserCategory.IsEnabled())
        {
            Frame<UserCategoryPacket> Frame = new()
            {
                Original =
                {
                    Id = Path,
                    Kind = $"{Input.Type}",
                    Subject = Input.Name ?? "",
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            };

            yield return Frame.WithMeta(Input)
                .Create();
        }

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            // A null member list becomes empty and yields no participation packets, and Distinct
            // drops repeated user ids so each aggregate id appears once. For example, group 7 with
            // users 3, 3 and 5 builds two packets, keyed by aggregating Path with "3" and Path
            // with "5".
            List<string> Users = Input.Users
                .EmptyIfNull()
                .Select(x => $"{x.Id}")
                .Distinct()
                .ToList();

            foreach (string User in Users)
            {
                // Unlike the category packet, these frames get no source content or meta and are
                // created directly.
                Frame<UserCategoryParticipatingEntityPacket> Frame = new()
                {
                    Original =
                    {
                        Id = UniversalMigrator.Storage.Frame.AggregateId(Path, User),
                        UserCategory =
                        {
                            Id = Path,
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = User,
                        },
                    },
                };

                yield return Frame.Create();
            }
        }
    }

    protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
