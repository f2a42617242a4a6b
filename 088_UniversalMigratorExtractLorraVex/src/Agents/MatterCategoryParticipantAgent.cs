/*
 * Turns each legacy category participant into a packet that places one matter in one matter
 * category as a child entity, when its flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

internal class MatterCategoryParticipantAgent : Agent<MatterCategoryParticipant, Include_Any>
{
    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategoryParticipant Input, QueryExtractorInputContext InputContext)
    {
        var originalId = GetMatterCategoryParticipantId(Input.Id);

        if (FlagOptions.IsEnabled(Include_MatterCategoryParticipatingMatter))
        {
            var originalMatterCategoryId = GetMatterCategoryId(Input.MatterCategoryId);

            // The category goes through the same GetMatterCategoryId mapping as the category
            // packets' own Ids. The matter is referenced by its legacy MatterId under the matter
            // packet table, which matches the Id MatterAgent gives a matter that has one.
            var frame = new Frame<MatterCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = originalId,
                    MatterCategory = { Id = originalMatterCategoryId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.MatterPacket,
                        Id = Input.MatterId,
                        Kind = MatterCategoryParticipatingEntityPacketKind.Child
                    }
                }
            }
            .WithMeta(Input)
            .Create();

            yield return frame;
        }
    }
}
