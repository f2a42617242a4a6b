/*
 * Turns each disposition record into a custom field preset packet when the matter custom field
 * preset include is enabled. Otherwise it yields nothing for that record.
 */
namespace UniversalMigrator.Extract.ClinicClinics.Agents;

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Metadata;
using UniversalMigrator.Extract.ClinicCases.Agents;
using UniversalMigrator.Storage;

internal class CustomFieldOptions_DispositionAgent : Agent<ClinicCases.Legacy.CustomFieldOptions_Disposition, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClinicCases.Legacy.CustomFieldOptions_Disposition Input, QueryExtractorInputContext InputContext)
    {
        // When the include is disabled, the iterator ends without yielding, so the record produces
        // no output.
        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            var @Output = new Frame<CustomFieldPresetPacket>();
            // The id combines the record id as text with CustomField_MatterDisposition; for
            // example, record 7 gives AggregateId("7", CustomField_MatterDisposition).
            @Output.Original.Id = Frame.AggregateId($"{Input.Id}", CustomField_MatterDisposition);
            @Output.Original.Subject = Input.Subject;
            @Output.Original.CustomFieldDefinition.Id = CustomField_MatterDisposition;
            yield return @Output.CreateIfValid();
        }
    }
}
