/*
 * Turns DropBox groups into user-category packets whose id is the group id and whose subject is
 * the group name. The groups come straight from a group query, and an include switch decides
 * whether any packet is emitted.
 */
using App.Strings;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DropBox.Caching;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DropBox.Agents;

internal class UserGroupAgent : Agent<GroupJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    public required GroupApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupJson Input, QueryExtractorInputContext InputContext)
    {
        // The fallback text stands in for a missing group id, so a packet is still produced.
        string groupId = Input.Group_Id ?? StringTable.GetText21();
        if (Include_UserCategory.IsEnabled())
        {
            yield return new Frame<UserCategoryPacket>
            {
                Original = 
                {
                    Id = groupId,
                    Subject = (Input.Group_Name ?? StringTable.GetText21())
                },
                Source = 
                {
                    Content = Agent<GroupJson, Include_Any>.Serialize(Input)
                }
            }.Create();
        }
    }

    /// <summary>
    /// The query object is handed back as the item sequence itself, so every enumeration reads from
    /// that query.
    /// </summary>
    protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
