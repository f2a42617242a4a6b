/*
 * Turns each group record from the injected query into one user-category packet, when the
 * user-category include flag is enabled. The packet carries the converted group id, the name as
 * subject, the description and the serialized source record.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices.Marshalling;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class UserCategoryAgent : Agent<GroupJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }
    public required GroupApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupJson Input,
        QueryExtractorInputContext InputContext)
    {
        // This is the same GetGroupId conversion that the user agent applies to membership group
        // ids, so memberships point at these category ids.
        var entityGroupId = GetGroupId(Input.Id);

        if (Include_UserCategory.IsEnabled())
        {
            // A null name or description becomes an empty string rather than null.
            yield return (new Frame<UserCategoryPacket>
            {
                Original = 
                {
                    Id = entityGroupId,
                    Subject = Input.Name ?? string.Empty,
                    Description = Input.Description ?? string.Empty,
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }).Create();
        }
    }

    protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token)
    {
        // The query object is returned directly as the sequence of groups to convert.
        return Cache;
    }
}
