/*
 * Turns each MatterCategoryDetail row into at most one MatterCategoryParticipatingEntityPacket
 * that links a category to a matter. It is yielded only when
 * Include_MatterCategoryParticipatingMatter is enabled.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.BillQuick.Agents;
internal class MatterCategoryDetailAgent : Agent<MatterCategoryDetail, Include_Any>
{
    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategoryDetail Input, QueryExtractorInputContext InputContext)
    {
        // The packet's own id comes from the detail row's Id, separate from the category and
        // matter ids set below.
        var Id = GetMatterCategoryDetailId(Input.Id);

        if (Include_MatterCategoryParticipatingMatter.IsEnabled())
        {
            var item = new Frame<MatterCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Status = Input.IsInactive ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = Id,
                    MatterCategory = { Id = GetMatterCategoryId(Input.GroupId) },
                    Participant = { Type = MigrationDbContextTables.MatterPacket, Id = GetMatterId(Input.MemberId) },
                }
            };

            yield return item.WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
