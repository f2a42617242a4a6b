/*
 * Publishes each legacy currency as a custom field preset for two parents, matters and contacts,
 * each pointing at that parent's currency custom field definition. The loop walks a fixed pair of
 * tuples. Each tuple holds the parent packet name, the definition name and a preset id derived
 * from the currency id for that parent.
 */
namespace UniversalMigrator.Extract.Dalriro.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

internal class CurrencyAgent : Agent<Currency, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Currency Input, QueryExtractorInputContext InputContext)
    {
        foreach (
            var (parentPacketName, definitionName, presetId) in new[]
            {
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Currency, GetMatterCurrencyId(Input.Id)),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Currency, GetContactCurrencyId(Input.Id)),
            }
        )
        {
            // A parent's preset is emitted when either preset include accepts that parent name, so
            // one currency may yield two, one or no presets.
            if (Include_MatterCustomFieldPreset.Includes_Parent(parentPacketName) || Include_ContactCustomFieldPreset.Includes_Parent(parentPacketName))
            {
                // The definition is looked up by parent packet name plus definition name, so each
                // preset links to the currency definition of its own parent.
                var definitionId = GetCustomFieldDefinitionId(parentPacketName, definitionName);

                // Inactive currencies are kept as Deleted presets rather than dropped.
                var status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

                Frame<CustomFieldPresetPacket> frame =
                    new()
                    {
                        Original =
                            {
                                Status = status,
                                Id = presetId,
                                DisplayOrder = Input.DisplayOrder,
                                ReferenceCode = Input.ReferenceCode,
                                Subject = Input.Subject,
                                Description = Input.Description,
                                CustomFieldDefinition =
                                {
                                    Id = definitionId,
                                }
                            },
                    };

                yield return frame.CreateIfValid();
            }
        }
    }
}
