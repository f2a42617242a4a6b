/*
 * Turns each MatterCategory input into at most one MatterCategoryPacket. It is yielded only when
 * MigrationDbContextTables.MatterCategoryPacket is non-null and Include_MatterCategory is enabled;
 * otherwise the input produces nothing.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.BillQuick.Agents;
internal class MatterCategoryAgent : Agent<MatterCategory, Include_Any>
{
    public required Include_MatterCategory Include_MatterCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategory Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetMatterCategoryId(Input.Id);

        if (MigrationDbContextTables.MatterCategoryPacket is { } && Include_MatterCategory.IsEnabled())
        {
            // Inactive categories are still emitted, marked Deleted, rather than skipped.
            var item = new Frame<MatterCategoryPacket>
            {
                Original =
                {
                    Status = Input.IsInactive ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = Id,
                    Subject = Input.Subject
                }
            };

            // The frame gets metadata from the input and TargetTimeZone before Create builds the
            // yielded object.
            yield return item.WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
