using System.Collections.Generic;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

/// <summary>
/// Extracts <see cref="CurrencyPreset"/> entries and saves them as custom field-based currency value presets (<see cref="CustomFieldPresetPacket"/>),
/// in TeamConnect specific packet format.
/// </summary>
internal class CurrencyPresetAgent : Agent<CurrencyPreset, Include_Any>
{
    /// <inheritdoc cref="Agent{TInput, TIncludeFilter}.Include_ContactCustomFieldPreset"/>
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CurrencyPreset Input,
        QueryExtractorInputContext InputContext)
    {
        // The packet id comes from the source id alone, so the same currency row always maps to
        // the same preset packet across runs.
        var PacketId = GetCurrencyPresetId(Input.Id);

        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            // Every currency preset is attached to the single contact-level currency definition,
            // not to a definition derived from the input row.
            var CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Currency);

            // Nothing is yielded when contact presets are excluded, so the enumeration is empty
            // for that input.
            var Literal = Create(() => new CustomFieldPresetPacket
            {
                Id = PacketId,
                ReferenceCode = Input.ReferenceCode,
                
                Subject = Input.Subject,
                Description = Input.Description,
                
                CustomFieldDefinition =
                {
                    Id = CustomFieldDefinitionId,
                },
            });
            // The source record goes on the frame, beside the packet.
            Literal.Source.Content = SerializeToString(Input);
            
            // Unlike the custom field packets, this one gets metadata from the input, converted to
            // the target time zone.
            var Complete = Literal.WithMeta(Input, TargetTimeZone).Create();

            yield return Complete;
        }
    }
}
