/*
 * Converts a tax code row into a contact custom field preset with its reference code, subject and
 * description, and yields nothing when contact custom field presets are excluded.
 */
using System.Collections.Generic;
 using UniversalMigrator.Agents;
 using UniversalMigrator.Extract.QuickbooksDb.Legacy;
 using UniversalMigrator.Storage;

 namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

 internal class Preset_TaxCodeAgent : Agent<Preset_TaxCode, Include_Any>
 {
  public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
  protected override async IAsyncEnumerable<object?> ConvertItemAsync(Preset_TaxCode Input, QueryExtractorInputContext InputContext)
  {
  string Id = GetPreset_TaxCodeId(Input.Id);
  if (!Include_ContactCustomFieldPreset.IsEnabled()) { yield break; }
  // This uses the sales-tax-code definition key, so tax code presets attach to the same contact
  // custom field as sales tax code presets.
  string CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_SalesTaxCode);
  Frame<CustomFieldPresetPacket> Output = new() { Original =
      { Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
        Id = Id,
        ReferenceCode = Input.ReferenceCode,
        Subject = Input.Subject,
        Description = Input.Description,
        CustomFieldDefinition = { Id = CustomFieldDefinitionId } }};
  // The raw row is kept as serialized source content alongside the mapped fields.
  Output.Source.Content = SerializeToString(Input);
  yield return Output.WithMeta(Input, TargetTimeZone).CreateIfValid();
  }
 }
