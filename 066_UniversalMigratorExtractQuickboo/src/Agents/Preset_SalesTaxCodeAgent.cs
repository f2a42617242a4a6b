/*
 * Converts a sales tax code row into a contact custom field preset. The preset carries the row's
 * reference code, subject and description and is linked to the contact sales-tax-code custom field
 * definition.
 */
using System.Collections.Generic;
 using UniversalMigrator.Agents;
 using UniversalMigrator.Extract.QuickbooksDb.Legacy;
 using UniversalMigrator.Storage;

 namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

 internal class Preset_SalesTaxCodeAgent : Agent<Preset_SalesTaxCode, Include_Any>
 {
  public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
  protected override async IAsyncEnumerable<object?> ConvertItemAsync(Preset_SalesTaxCode Input, QueryExtractorInputContext InputContext)
  {
  string Id = GetPreset_SalesTaxCodeId(Input.Id);
  // The Id is computed before this check, so it is derived even when the item is skipped and
  // nothing is yielded.
  if (!Include_ContactCustomFieldPreset.IsEnabled()) { yield break; }
  string CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_SalesTaxCode);
  Frame<CustomFieldPresetPacket> Output = new() { Original =
      { Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
        Id = Id,
        ReferenceCode = Input.ReferenceCode,
        Subject = Input.Subject,
        Description = Input.Description,
        CustomFieldDefinition = { Id = CustomFieldDefinitionId } }};
  Output.Source.Content = SerializeToString(Input);
  // The yielded value is whatever CreateIfValid returns after metadata is attached using
  // TargetTimeZone.
  yield return Output.WithMeta(Input, TargetTimeZone).CreateIfValid();
  }
 }
