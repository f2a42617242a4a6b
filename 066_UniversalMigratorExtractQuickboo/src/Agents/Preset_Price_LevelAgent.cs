/*
 * Turns each price level row into a custom field preset on the contact price-level custom field,
 * and yields nothing when contact custom field presets are not included. The row is serialized as
 * the packet's source content. Metadata in the target time zone is then attached, and the single
 * result comes from CreateIfValid.
 */
using System.Collections.Generic;
 using UniversalMigrator.Agents;
 using UniversalMigrator.Extract.QuickbooksDb.Legacy;
 using UniversalMigrator.Storage;

 namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

 internal class Preset_Price_LevelAgent : Agent<Preset_Price_Level, Include_Any>
 {
  public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
  protected override async IAsyncEnumerable<object?> ConvertItemAsync(Preset_Price_Level Input, QueryExtractorInputContext InputContext)
  {
  string Id = GetPreset_Price_LevelId(Input.Id);
  if (!Include_ContactCustomFieldPreset.IsEnabled()) { yield break; }
  string CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_PriceLevel);
  // Inactive rows are not dropped; they are kept and marked Archived.
  Frame<CustomFieldPresetPacket> Output = new() { Original =
      { Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
        Id = Id,
        Subject = Input.Subject,
        CustomFieldDefinition = { Id = CustomFieldDefinitionId } }};
  Output.Source.Content = SerializeToString(Input);
  yield return Output.WithMeta(Input, TargetTimeZone).CreateIfValid();
  }
 }
