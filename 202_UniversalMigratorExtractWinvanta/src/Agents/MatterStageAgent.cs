/*
 * Converts a legacy matter stage row into a stage packet that carries its id and subject.
 */
namespace UniversalMigrator.Extract.Winvantage.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;

internal class MatterStageAgent : Agent<MatterStage, Include_Any>
{
  public required Include_MatterStage Include_MatterStage { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
  {
    // Rows with a blank id are skipped, so every emitted stage keeps the legacy id as its own.
    if (
      true
      && FlagOptions.IsEnabled(Include_MatterStage)
      && Input.Id.IsNotBlank()
    )
    {
      Frame<MatterStagePacket>? MatterStage = new Frame<MatterStagePacket>()
      {
        Original =
        {
          Id = Input.Id,
          Subject = Input.Subject,
        },
      }.CreateIfValid();

      yield return MatterStage;
    }

    await Task.CompletedTask;
    yield break;
  }
}
