/*
 * Turns cached role records into migration packets: one user-category packet per record, and one
 * participation packet per user id listed on it, each kind gated by its own include switch.
 * GetItemsAsync hands out the cache as the item stream, and ConvertItemAsync yields zero or more
 * packets for one record.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Extract.Harvest.Agents;

class UserCategoryAgent : Agent<RoleJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
    public required JsonCache<RoleJson> Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleJson Input, QueryExtractorInputContext InputContext)
    {
        // The record id as text is the category's key and is reused below, so participation
        // packets point back to the category packet's id.
        var partitionKey = $"{Input.Id}";
        if (Include_UserCategory.IsEnabled())
        {
            var extractResult = new Frame<UserCategoryPacket>();
            extractResult.Original.Status = ActiveStatus(Input);
            extractResult.Original.Id = partitionKey;
            // A null name becomes an empty subject.
            extractResult.Original.Subject = Input.Name ?? "";
            extractResult.Original.Created.At = Input.Created_At;
            extractResult.Original.Updated.At = Input.Updated_At;
            // The serialized record is kept as the packet's source content.
            extractResult.Source.Content = Serialize(Input);
            yield return extractResult.Create();
        }
        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            foreach (var user_Id in Input.User_Ids.EmptyIfNull())
            {
                var extractResult = new Frame<UserCategoryParticipatingEntityPacket>();
                // The id is built from both keys; for example, role 7 with user 42 passes "7" and
                // "42".
                extractResult.Original.Id = Frame.AggregateId(partitionKey, $"{user_Id}");
                extractResult.Original.UserCategory.Id = partitionKey;
                extractResult.Original.Participant.Type = MigrationDbContextTables.UserPacket;
                extractResult.Original.Participant.Id = $"{user_Id}";
                yield return extractResult.Create();
            }
        }
    }

    protected override IAsyncEnumerable<RoleJson> GetItemsAsync(CancellationToken Token)
    {
        // The token is not passed on to the cache.
        return Cache;
    }
}
