/*
 * Turns each billing plan options record into at most one custom field preset packet for the
 * matter billing plan field when that include option is on. The raw record is serialized into the
 * packet's source content.
 */
#nullable enable

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class BillingPlanOptionsAgent : Agent<BillingPlanOptions, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(
        BillingPlanOptions Input,
        QueryExtractorInputContext InputContext)
    {
        // The record's own id is treated as the matter id. The preset id is the billing plan field
        // name combined with it.
        var MatterId = Input.Id;

        // The definition id pairs the matter table with the field name, the same pattern
        // ClientAgent uses for contact fields. So every preset points at one shared definition,
        // while its unit count becomes the display order.
        if (Include_MatterCustomFieldPreset.IsEnabled())
            yield return new Frame<CustomFieldPresetPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(Custom_Matter_BillingPlan, MatterId),
                    DisplayOrder = Input.NumUnits,
                    ReferenceCode = Input.UnitType,

                    Subject = Input.Subject,

                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, Custom_Matter_BillingPlan),
                    },
                },
                Source =
                {
                    Content = SerializeToString(Input),
                },
            }.CreateIfValid();
    }
}
