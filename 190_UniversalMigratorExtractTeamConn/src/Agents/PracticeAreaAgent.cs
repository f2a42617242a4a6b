/*
 * Turns each category preset into a practice-area frame, but only when the practice-area include
 * is enabled and the preset's category type passes the project preset-type check. Presets come
 * from the preset cache, and the type cache supplies the reference code. A qualifying preset
 * yields one frame with its fields, parent link, serialized source and metadata; any other preset
 * yields nothing.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class PracticeAreaAgent : Agent<CategoryPreset, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required CategoryPresetCache Cache { protected get; init; }
    public required CategoryTypePresetCache Types { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(CategoryPreset Input, QueryExtractorInputContext InputContext)
    {
        String Id = GetCategoryPresetId(Input.Id);
        // This check runs for every input, even when the include is disabled, because its result
        // is combined with the include below.
        Boolean IncludeType = IncludeCategoryPresetType_ByCategoryIdAndPresetType(Input.CategoryType_Id, Types, CategoryPresetType.Project);

        if (Include_PracticeArea.IsEnabled() && IncludeType)
        {
            // The reference code is the subject of the preset's category type, not of the preset.
            // A missing ById map or an absent type id gives null, which becomes "N/A" on the next
            // line.
            String? ReferenceCode = Types.ById?.TryGetValue(Input.CategoryType_Id)?.Subject;
            ReferenceCode ??= "N/A";

            yield return new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,

                    Id = Id,
                    DisplayOrder = Input.DisplayOrder,
                    ReferenceCode = ReferenceCode,

                    Subject = Input.Subject,

                    ParentPracticeArea =
                    {
                        Id = GetCategoryPresetId(Input.Parent_Id)
                    }
                },

                Source = { Content = SerializeToString(Input) }
            }.WithMeta(Input, TargetTimeZone).Create();
        }
    }

    /// <summary>
    /// Items come straight from the preset cache, used here as the async sequence to convert.
    /// </summary>
    protected override IAsyncEnumerable<CategoryPreset> GetItemsAsync(CancellationToken Token) => Cache;
}
