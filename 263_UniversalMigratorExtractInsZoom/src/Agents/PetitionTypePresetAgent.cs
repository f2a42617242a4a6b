/*
 * Turns each legacy petition type preset into at most one custom field preset packet, tied to the
 * Matter petition type custom field definition. The packet is built only when the matter custom
 * field preset include flag is on and the mapped preset id is non-empty. The raw input is
 * serialized into the packet's source content.
 */
namespace UniversalMigrator.Extract.InsZoom.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

internal class PetitionTypePresetAgent : Agent<PetitionTypePreset, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(PetitionTypePreset Input, QueryExtractorInputContext InputContext)
    {
        string petitionTypePresetId = GetPetitionTypePresetId(Input.Id);


        #region IncludeFlags

        // Both conditions must hold; otherwise the method ends without yielding, so this input
        // produces nothing.
        if (Include_MatterCustomFieldPreset.IsEnabled() && petitionTypePresetId.IsNotNullOrEmpty())
        {
            string custom_Matter_PetitionType = GetCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_PetitionType);

            Frame<CustomFieldPresetPacket> matterCustomFieldPresetFrame = new()
            {
                Original =
                {
                    Id = petitionTypePresetId,
                    ReferenceCode = Input.CountryId,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    CustomFieldDefinition =
                    {
                        Id = custom_Matter_PetitionType
                    },
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            };
            
            // The property pattern matches only a non-null result, so a null from CreateIfValid
            // yields nothing.
            if (matterCustomFieldPresetFrame.CreateIfValid() is { } packet)
                yield return packet;
        }

        #endregion
    }
}
