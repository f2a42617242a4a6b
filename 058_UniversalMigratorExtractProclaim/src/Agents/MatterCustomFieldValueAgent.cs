/*
 * Converts each Proclaim custom field value on a matter into a custom field value packet keyed by
 * the matter and the field definition. The definition cache decides how the stored text is read.
 * Dates in eight-digit year-month-day form become ISO 8601 text. Picklist text that matches a
 * preset in the option cache becomes an id built from that preset's definition and preset ids. Any
 * other value, or a value whose definition is not found, passes through as stored.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Proclaim.Agents;

internal class MatterCustomFieldValueAgent : Agent<MatterCustomFieldValue, Include_MatterCustomFieldValue>
{
    public required MatterCustomFieldDefinitionCache DefCache { protected get; init; }
    public required MatterCustomFieldPresetsByFieldValueCache OptionCache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldValue Input, QueryExtractorInputContext InputContext)
    {
        var by = $"{Input.MatterCustomFieldDefinitionId}";
        // The packet id joins the matter id with the definition id, so each matter holds at most
        // one value per field.
        var id = Frame.AggregateId(Input.MatterId, by);

        var value = Input.Value;
        var field = DefCache.ById.TryGetValue(Input.MatterCustomFieldDefinitionId);

        if (field != null)
        {
            // For example, '20240229' becomes an ISO 8601 date, while '20230229' keeps its raw
            // text because February 2023 has 28 days.
            if (field.Type == MatterCustomFieldDefinitionType.Date)
            {
                // Proclaim: '20251030'.
                if (value.Length == 8)
                {
                    // All three parts must parse as integers; if any fails the raw text is kept.
                    // Parsed parts outside valid ranges, such as month 13, also keep the raw
                    // text.
                    if (value.Substring(0, 4).Parse().AsInt().TryGetValue() is { } year
                        && value.Substring(4, 2).Parse().AsInt().TryGetValue() is { } month
                        && value.Substring(6, 2).Parse().AsInt().TryGetValue() is { } day
                        && year >= 1 && month is >= 1 and <= 12
                        && day >= 1 && day <= DateTime.DaysInMonth(year, month))
                        value = new DateTime(year, month, day).Format().AsIso8601();
                }
            }
            else if (field.Type == MatterCustomFieldDefinitionType.Picklist)
            {
                // The preset is looked up by the field id paired with the raw value, and the first
                // match is used. When no preset matches, the raw text is kept.
                if
                (OptionCache.ByIds
                    [(field.Id, value)]
                    .FirstOrDefault() is { } preset)
                    value = Frame.AggregateId($"{preset.MatterCustomFieldDefinitionId}", $"{preset.Id}");
            }
        }

        var pf = new Frame<CustomFieldValuePacket>
        {
            Original =
            {
                Id = id,
                Value = value,

                Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket) /* A custom matter field: The Proclaim field's parent is a Matter. */,

                CustomFieldDefinition = { Id = by }
            }
        };

        yield return pf.CreateIfValid();
    }
}
