/*
 * Maps each legacy student type preset to at most one custom field preset packet. The packet is
 * attached to the student type custom field definition looked up under the contact table rather
 * than the matter table, and is gated by the contact custom field preset include flag.
 */
namespace UniversalMigrator.Extract.InsZoom.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

internal class StudentTypePresetAgent : Agent<StudentTypePreset, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(StudentTypePreset Input, QueryExtractorInputContext InputContext)
    {
        string studentTypePresetId = GetStudentTypePresetId(Input.Id);
        #region IncludeFlags

        // A null or empty mapped id skips the packet even when the flag is enabled.
        if (Include_ContactCustomFieldPreset.IsEnabled() && studentTypePresetId.IsNotNullOrEmpty() )
        {
            string contactCustom_Student_Type = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_Student_Type);

            Frame<CustomFieldPresetPacket> matterCustomFieldPresetFrame = new()
            {
                Original =
                {
                    Id = studentTypePresetId,
                    Subject = Input.Subject,
                    CustomFieldDefinition =
                    {
                        Id = contactCustom_Student_Type,
                    }
                },
            };
            
            // Null results from CreateIfValid are dropped rather than yielded.
            if (matterCustomFieldPresetFrame.CreateIfValid() is { } packet)
                yield return packet;
        }

        #endregion

    }
}
