/*
 * Turns each risk assessment level row into one custom field preset packet. The packet keeps the
 * row's Id and Subject, and links to a custom field definition whose Id is built from the matter
 * packet table and CustomField_RiskAssessmentLevel. When the preset include switch is off, nothing
 * is yielded.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

using AsyncItems = IAsyncEnumerable<object>;

internal class RiskAssessmentLevelAgent : Agent<RiskAssessmentLevel, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async AsyncItems ConvertItemAsync(RiskAssessmentLevel Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id;

        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            // The preset reuses the source row's Id, so converting the same row again gives a
            // preset with the same Id.
            var result = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomField_RiskAssessmentLevel) }
                }
            }.Create();
            
            yield return result;
        }
    }
}
