/*
 * Turns one legacy gender row into a custom field preset frame tied to the gender custom field
 * definition, or yields nothing when preset inclusion is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class GenderAgent
    : Agent<Gender, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Gender Input, QueryExtractorInputContext InputContext)
    {
        // The preset Id combines the gender definition name with the row Id, and that same
        // definition name is set below as the preset's CustomFieldDefinition Id.
        var Packet_ContactCustomFieldPreset_Id = Frame.AggregateId(CustomFieldDefinitionPacketNames.Gender, $"{Input.Id}");

        if (Include_ContactCustomFieldPreset.IsEnabled())
            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Packet_ContactCustomFieldPreset_Id,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = CustomFieldDefinitionPacketNames.Gender }
                }
            }
            .CreateIfValid();
    }
}
