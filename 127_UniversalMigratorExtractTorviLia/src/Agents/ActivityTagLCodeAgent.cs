/*
 * Turns each custom option definition whose field is the L-code field into an activity tag packet.
 * The packet reuses the definition's reference code and subject. When the activity tag include is
 * disabled, items are still enumerated but nothing is emitted.
 */
namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ActivityTagLCodeAgent
  : Agent<CustomOptionDefinition, Include_Any>
{
  public required Include_ActivityTag Include_ActivityTag { protected get; init; }
  public required CustomOptionDefinitionCache CustomOptions { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(
    CustomOptionDefinition Input,
    QueryExtractorInputContext InputContext)
  {
    // The packet id is derived from the definition id, so the same definition always maps to the
    // same tag id.
    var id = GetActivityTagLCodeId(Input.Id);

    if (Include_ActivityTag.IsEnabled())
    {
      var activityTag = new Storage.Frame<ActivityTagPacket>
      {
        Original =
        {
          Id = id,
          ReferenceCode = Input.ReferenceCode,
          Subject = Input.Subject
        }
      }.Create();

      yield return activityTag;
    }
  }

  protected override IAsyncEnumerable<CustomOptionDefinition> GetItemsAsync(
    CancellationToken Token)
  {
    // Only definitions cached under the LCodes field are processed; an empty cache or no match
    // yields an empty sequence.
    return CustomOptions.Values
      .Where(x => x.Field_Id == CustomOptionDefinitions.LCodes)
      .ToAsyncEnumerable();
  }
}
