/*
 * Turns each matter-to-matter participation row into one matter-category participation packet that
 * files the row's matter, as a child, under a category keyed by root client and matter codes. The
 * role comes from the injected role cache, and the include switch can stop all output.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extensions;
using UniversalMigrator.Extract.PerfectLaw.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class MatterCategoryParticipatingMatterAgent
    : Agent<MatterParticipatingMatter, Include_Any>
{
    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }
    public required MatterParticipatingMatterRoleCache        Kinds                                 { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterParticipatingMatter Input, QueryExtractorInputContext InputContext)
    {
        string MatterRelatedMatterId = GetMatterRelatedMatterId(Input.Id);
        // The cached Subject is listed before the raw RoleId. When the lookup gives null, ?. makes
        // Subject null, so the RoleId is still offered to the blank filter.
        string TypeOfRelation        = new[] { Kinds.ById.TryGetValue(Input.RoleId, null)?.Subject, Input.RoleId }.WhereIsNotBlank().Coalesce();

        if (Include_MatterCategoryParticipatingMatter.IsEnabled() is false) yield break;

        // The category id uses the root codes, while the participant below uses the row's own
        // client and matter codes.
        var MatterCategoryNodeId    = GetMatterCategoryId(Input.ClientCode_Root, Input.MatterCode_Root); 
        var ItemNodeId              = GetMatterId(Input.ClientCode, Input.MatterCode);

        // At most one frame is yielded for each input row.
        yield return new Frame<MatterCategoryParticipatingEntityPacket>
        {
            Original =
            {
                Id              = MatterRelatedMatterId,
                MatterCategory  = { Id   = MatterCategoryNodeId },
                Participant     =
                {
                    Type = MigrationDbContextTables.MatterPacket,
                    Id   = ItemNodeId,
                    Kind = MatterCategoryParticipatingEntityPacketKind.Child,
                    Role = TypeOfRelation,
                },
            },
        }.CreateIfValid();
    }
}
