/*
 * Converts each cached legacy practice area into one practice-area packet carrying its id and
 * description.
 */
namespace UniversalMigrator.Extract.ProTempus.Agents;

using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

internal class PracticeAreaAgent : Agent<UniversalMigrator.Extract.ProTempus.Legacy.PracticeArea, UniversalMigrator.Agents.Include_PracticeArea> {
  public required PracticeAreaCache Cache { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext) {
    // A practice area with a null id falls back to the shared prefix symbol, so every packet still
    // has an id.
    Frame<PracticeAreaPacket> Frame = new() {
      Original = {
                Id = Input.Id ?? Symbols.PracticeAreaPrefix,
                Description = Input.Description
            }
    };
    yield return Frame.Create();
  }

  /// <summary>
  /// Items come from the injected cache instead of a fresh query.
  /// </summary>
  protected override IAsyncEnumerable<PracticeArea> GetItemsAsync(CancellationToken Token) => Cache;
}
