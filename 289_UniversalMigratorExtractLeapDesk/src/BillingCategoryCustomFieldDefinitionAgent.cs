/*
 * Turns each billing category from the injected BillingCategoryQuery into a custom field preset
 * packet when the matter custom field preset flag is enabled. Each preset points at the matter's
 * billing category custom field definition and carries the serialized category as its source. When
 * the flag is off, an item yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;
using Task = System.Threading.Tasks.Task;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using BillingCategory = BillingCategoryList.BillingCategory;
using static StaticData.CustomFieldDefinitionNames;

internal class BillingCategoryCustomFieldDefinitionAgent : Agent<BillingCategory, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required BillingCategoryQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(BillingCategory Input, QueryExtractorInputContext InputContext)
    {
        // The Id is worked out before the flag check, so it is computed for every category even
        // when no packet follows.
        var Id = GetBillingCategoryId(Input.BillingCategoryId);

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset))
        {
            var Packet = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.BillingCategoryName ?? throw null!,
                    CustomFieldDefinition = { Id = Frame.PrefixId(MigrationDbContextTables.MatterPacket, Matter.BillingCategory) }
                },
                Source = { Content = Serialize(Input) }
            }.Create();
            yield return Packet;
        }
    }

    /// <summary>
    /// The injected query itself serves as the async sequence of categories.
    /// </summary>
    protected override IAsyncEnumerable<BillingCategory> GetItemsAsync(CancellationToken Token) => Cache;
}
