/*
 * Maps each legacy Process record to at most one custom-field preset packet that hangs under a
 * matter custom field definition. This is the same Process input that PracticeAreaAgent reads. The
 * packet is yielded only when the preset include option is enabled, and its status follows
 * IsActive.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawLogix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawLogix.Agents;
internal class ProcessAgent : Agent<Process, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Process Input, QueryExtractorInputContext InputContext)
    {
        // The preset id combines the Process id with CustomField_Process_Id through
        // Frame.AggregateId, rather than using the plain text id that PracticeAreaAgent gives the
        // same Process.
        var id = Frame.AggregateId($"{Input.Id}", CustomField_Process_Id);
        
        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            // The definition id is built only from the matter table name and
            // CustomField_Process_Id. No Input value goes into it, so every preset points at the
            // same matter custom field definition whichever Process it came from.
            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Status = Input.IsActive
                        ? PacketStatus.Active
                        : PacketStatus.Inactive,
                    
                    Id = id,
                    Subject = Input.Subject,
                    
                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId(
                            MigrationDbContextTables.MatterPacket,
                            CustomField_Process_Id)
                    }
                }
            }.Create();
        }
    }
}
