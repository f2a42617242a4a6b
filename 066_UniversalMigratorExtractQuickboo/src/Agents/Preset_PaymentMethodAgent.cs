/*
 * Turns each payment method row into a custom field preset record for the contact's preferred
 * payment method field. It yields one record when contact custom field presets are included and
 * none otherwise.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class Preset_PaymentMethodAgent : Agent<Preset_PaymentMethod, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Preset_PaymentMethod Input, QueryExtractorInputContext InputContext)
    {
        // We don't need the ContactId given how this is mapped
        string CustomFieldPresetId = GetPreset_PaymentMethodId(Input.Id) ;

        // When this option is off, the enumeration ends empty, though the preset id above has
        // already been computed.
        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            string CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Agent<Preset_PaymentMethod, Include_Any>.Custom_Contact_PreferredPaymentMethod);

            Frame<CustomFieldPresetPacket> NewRecord = new();

            // Inactive payment methods are still emitted, marked Deleted rather than skipped.
            NewRecord.Original.Status = Input.IsActive? PacketStatus.Active: PacketStatus.Deleted;
            NewRecord.Original.Id = CustomFieldPresetId;
            NewRecord.Original.Subject = Input.Subject;
            NewRecord.Original.CustomFieldDefinition.Id = CustomFieldDefinitionId;

            // The whole input row is kept in serialized form alongside the mapped fields.
            NewRecord.Source.Content = SerializeToString(Input);

            Frame<CustomFieldPresetPacket>? Action = NewRecord.WithMeta(Input, TargetTimeZone).CreateIfValid();

            yield return Action!;
        }
    }
}
