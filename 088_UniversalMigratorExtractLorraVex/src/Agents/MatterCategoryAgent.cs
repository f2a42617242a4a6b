/*
 * Emits one category packet per legacy matter category when its flag is on, carrying the
 * category's subject under the Id mapped by GetMatterCategoryId.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

internal class MatterCategoryAgent : Agent<MatterCategory, Include_Any>
{
    public required Include_MatterCategory Include_MatterCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategory Input, QueryExtractorInputContext InputContext)
    {
        // Participant links must reference this mapped Id, and MatterCategoryParticipantAgent maps
        // its category Id through the same call.
        var originalId = GetMatterCategoryId(Input.Id);

        if (FlagOptions.IsEnabled(Include_MatterCategory))
        {
            var frame = new Frame<MatterCategoryPacket>()
            {
                Original =
                {
                    Id = originalId,
                    Subject = Input.Subject
                }
            }
            .WithMeta(Input)
            .Create();

            yield return frame;
        }
    }
}
