/*
 * Converts a legacy matter claim number row into a custom field value attached to its matter. A
 * value is emitted only when the matter custom field value flag is enabled.
 */
namespace UniversalMigrator.Extract.Winvantage.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;

internal class MatterClaimNumberAgent : Agent<MatterClaimNumber, Include_Any>
{
  public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
  public required MatterCache_ByReferenceCode MatterCacheByReferenceCode { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterClaimNumber Input, QueryExtractorInputContext InputContext)
  {
    // The matter key is resolved through the reference-code cache before the flag check, so the
    // lookup runs for every row, even when nothing is emitted.
    string MatterId = GetMatterIdByReferenceCode(Input.Matter_Id, MatterCacheByReferenceCode);

    if (
      true
      && FlagOptions.IsEnabled(Include_MatterCustomFieldValue)
    )
    {
      string? Id = Input.Id;

      // The definition id is built from the matter table and the claim number name, so every value
      // links to the same shared claim number definition.
      Frame<CustomFieldValuePacket>? CustomFieldValue = new Frame<CustomFieldValuePacket>()
      {
        Original =
        {
          Id = Input.Id ?? nameof(Id),
          Value = Input.ClaimNumber,
          Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
          CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.ClaimNumber) },
        },
      }.CreateIfValid();

      yield return CustomFieldValue;
    }

    // Awaiting a completed task keeps this a valid async iterator even though it does no real
    // asynchronous work.
    await Task.CompletedTask;
    yield break;
  }
}
