/*
 * Produces a matter custom field preset for each custom status key held by the archived matter
 * cache. Each non-blank key becomes a preset whose subject is the status text, attached to the
 * static matter Custom_Status definition. Presets are only produced when the matter preset include
 * is enabled.
 */
using Framework;
using Framework.Threading.LookupTables;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class CustomStatusFromMatterAgent : Agent<string, Include_Any>
{
  public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

  public required MatterArchivedCache_ByCustomStatus CustomStatuses { protected get; init; }
  
  protected override async IAsyncEnumerable<object?> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
  {
    // The preset id comes from the status text itself, so the same status always maps to the same
    // id.
    var Id = GetCustomStatusIdFromArchivedMatter(Input);
    var CustomFieldDefinitionId = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Custom_Status);
    
    if (Include_MatterCustomFieldPreset.IsEnabled())
    {
      var Output = new Storage.Frame<CustomFieldPresetPacket>
      {
        Original =
        {
          Id = Id,
          Subject = Input,
          CustomFieldDefinition = { Id = CustomFieldDefinitionId },
        }
      };

      yield return Output.CreateIfValid();
    }
  }

  /// <summary>
  /// Blank keys are filtered out before conversion, so no preset is built with a blank subject.
  /// </summary>
  protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) =>
    CustomStatuses
      .ByIds
      .Select(x => x.Key)
      .WhereIsNotBlank()
      .ToAsyncEnumerable();
}
