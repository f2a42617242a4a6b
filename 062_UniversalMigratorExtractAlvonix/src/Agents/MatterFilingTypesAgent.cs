/*
 * Turns each legacy filing type into a preset of the filing custom field on matters. Nothing is
 * yielded when the preset flag is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Alvonix.Agents;

// MatterFilingTypesAgent: legacy.MatterFilingTypes → CustomFieldPreset packet for the filing custom field.
internal class MatterFilingTypesAgent : Agent<MatterFilingTypes, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterFilingTypes Input, QueryExtractorInputContext InputContext)
    {
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset))
        {
            string Matter_Id = $"{Input.Id}";
            // Definition_Id is built the same way as the filing definition id in MatterAgent, so
            // every preset attaches to that field. The preset id then appends the filing type's
            // own Id; for example, filing type 7 gives AggregateId(Definition_Id, "7").
            string Definition_Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, Custom_Filing_Id);

            var presetPacket = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Definition_Id, Matter_Id),
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Input.Subject,
                    CustomFieldDefinition =
                    {
                        Id = Definition_Id,
                    }
                },
            }.Create();
            yield return presetPacket;
        }
    }
}
