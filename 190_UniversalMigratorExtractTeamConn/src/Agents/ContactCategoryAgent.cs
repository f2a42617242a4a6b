/*
 * Turns category presets into contact category packets, but only for presets whose category type
 * is the contact preset type. Each preset is checked against the category type cache; when the
 * include flag is set and the type matches, one packet is yielded carrying status, ordering,
 * subject, parent category and the serialized source row.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;
using ContactCategoryPacket = UniversalMigrator.Storage.ContactCategoryPacket;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class ContactCategoryAgent : Agent<CategoryPreset, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required CategoryPresetCache Cache { protected get; init; }
    public required CategoryTypePresetCache Types { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CategoryPreset Input, QueryExtractorInputContext InputContext)
    {
        var id = GetCategoryPresetId(Input.Id);
        // Resolves the preset's CategoryType_Id through the type cache and tests it against
        // CategoryPresetType.Contact; presets of other types yield nothing even when the flag is
        // set.
        var include = IncludeCategoryPresetType_ByCategoryIdAndPresetType(Input.CategoryType_Id, Types, CategoryPresetType.Contact);
        
        if (FlagOptions.IsEnabled(Include_ContactCategory, false) && include)
        {
            yield return FrameExtensions.Create(
                new Frame<ContactCategoryPacket>
                {
                    Original =
                    {
                        Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deprecated,
                        Id = id,
                        DisplayOrder = Input.DisplayOrder,
                        Subject = Input.Subject,
                        
                        ParentContactCategory =
                        {
                            Id = GetCategoryPresetId(Input.Parent_Id),
                        },
                    },

                    Source =
                    {
                        Content = SerializeToString(Input),
                    },
                }
                .WithMeta(Input, TargetTimeZone)
            );
        }
    }
    
    /// <summary>
    /// Every cached preset is read here; the contact-type filter is applied later, per item, in
    /// ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<CategoryPreset> GetItemsAsync(CancellationToken Token) => Cache;
}
