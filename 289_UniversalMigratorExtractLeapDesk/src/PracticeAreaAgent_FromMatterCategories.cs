/*
 * Emits up to three packets for each cached matter category: a practice area, a matter category
 * and a custom field preset, each behind its own include switch. GetItemsAsync streams the
 * category cache's SafeValues. ConvertItemAsync builds every enabled frame from the same short
 * name, name, status and serialized source. A category yields nothing when no switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class PracticeAreaAgent_FromMatterCategories : Agent<MatterCategory, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required Include_MatterCategory Include_MatterCategory { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required MatterCategoryCache MatterCategories { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategory Input, QueryExtractorInputContext InputContext)
    {
        var ShortName = Input.ShortName ?? StringExtensions.Cat();
        var Name = Input.Name ?? StringExtensions.Cat();
        var Status = Input.GetPacketStatus();
        // Serialized once, then attached as the Source content of every frame this category
        // produces.
        var Content = Serialize(Input);

        // Each switch is checked independently, so any combination of the three packets can be
        // emitted, always in this fixed order.
        if (Include_PracticeArea.IsEnabled(false))
        {
            var Item = new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = GetPracticeAreaId(Input.MatterCategoryId),
                    ReferenceCode = ShortName,
                    Subject = Name
                },
                Source = { Content = Content }
            }.Create();

            yield return Item;
        }

        if (Include_MatterCategory.IsEnabled(false))
        {
            var Item = new Frame<MatterCategoryPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = GetMatterCategoryId(Input.MatterCategoryId),
                    ReferenceCode = ShortName,
                    Subject = Name
                },
                Source = { Content = Content }
            }.Create();

            yield return Item;
        }

        if (Include_MatterCustomFieldPreset.IsEnabled(false))
        {
            var Item = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = GetMatterCategoryId(Input.MatterCategoryId),
                    ReferenceCode = ShortName,
                    Subject = Name,
                    ParentCustomFieldPreset = { Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, StaticData.CustomFieldDefinitionNames.Matter.Category) }
                },
                Source = { Content = Content }
            }.Create();

            yield return Item;
        }
    }

    protected override IAsyncEnumerable<MatterCategory> GetItemsAsync(CancellationToken Token) => MatterCategories.SafeValues.ToAsyncEnumerable();
}
