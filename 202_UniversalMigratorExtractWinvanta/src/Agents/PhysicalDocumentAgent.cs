/*
 * Converts a legacy physical document row into a physical document packet for its matter. The file
 * number, location and box are turned into labelled lines that form the description. Rows with
 * none of the three produce nothing.
 */
namespace UniversalMigrator.Extract.Winvantage.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;

internal class PhysicalDocumentAgent : Agent<PhysicalDocument, Include_Any>
{
  public required Include_PhysicalDocument Include_PhysicalDocument { protected get; init; }
  public required MatterCache_ByReferenceCode MatterCacheByReferenceCode { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(PhysicalDocument Input, QueryExtractorInputContext InputContext)
  {
    string MatterId = GetMatterIdByReferenceCode(Input.Matter_Id, MatterCacheByReferenceCode);

    // Each label is empty when its field is null or empty; for example, a FileNumber of A12 gives
    // "File Number: A12".
    string PlaceOfStorage = Input.FileNumber.IsNullOrEmpty() ? string.Empty : $"File Number: {Input.FileNumber}";
    string Location_PackingString = Input.Location.IsNullOrEmpty() ? string.Empty : $"Location: {Input.Location}";
    string Box_PackingString = Input.Box.IsNullOrEmpty() ? string.Empty : $"Box: {Input.Box}";

    // The flag is true if any one of the three labels is non-empty.
    bool HasPackingInfo = PlaceOfStorage
      .IsNotNullOrEmpty()
      || Location_PackingString
      .IsNotNullOrEmpty()
      || Box_PackingString
      .IsNotNullOrEmpty()
    ;

    if (
      true
      && FlagOptions.IsEnabled(Include_PhysicalDocument)
      && HasPackingInfo
    )
    {
      // Blank labels are dropped before joining, so a missing location leaves no empty entry
      // between the file number and the box.
      string? Description = new string?[] { PlaceOfStorage, Location_PackingString, Box_PackingString }
        .WhereIsNotBlank()
        .JoinLine();

      string? Id = Input.Id ?? nameof(Id);

      Frame<PhysicalDocumentPacket>? PhysicalDocument = new Frame<PhysicalDocumentPacket>()
      {
        Original =
        {
          Id = Id,
          ReferenceCode = Input.FileNumber,
          Description = Description,
          Location = Input.Location,
          Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
        },
        Source = { Content = SerializeToString(Input) },
      }.CreateIfValid();

      yield return PhysicalDocument;
    }

    await Task.CompletedTask;
    yield break;
  }
}
