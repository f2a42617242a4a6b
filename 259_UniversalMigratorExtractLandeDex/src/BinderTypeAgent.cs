/*
 * Turns each binder type record from the injected query into a practice area packet whose source
 * content is the serialized record. The packet is emitted only when the practice area switch is
 * enabled.
 */
namespace UniversalMigrator.Extract.LandeDex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;

/// <summary>Converts data retrieved from the source into <c>MID</c> <see cref="Packet"/> objects.</summary>
internal class BinderTypeAgent: Agent<BinderTypeJson, Include_Any>
{
  protected override async IAsyncEnumerable<object> ConvertItemAsync(BinderTypeJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
  {
    // This is the same helper BinderAgent uses for a matter's practice-area reference, so those
    // references point at these packets.
    var id = GetBinderTypeId(Input.Id);

    if(Include_PracticeArea.IsEnabled())
    {
      yield return new Frame<PracticeAreaPacket>
      {
        Original =
        {
          Id = id,
          Subject = Input.BinderTypeName ?? "untitled",
        },
        Source = { Content = Serialize(Input) },
      }.Create();
    }
  }

  protected override IAsyncEnumerable<BinderTypeJson> GetItemsAsync(CancellationToken Token)
  {
    return Cache;
  }

  public required Include_PracticeArea Include_PracticeArea { protected get; init; }
  public required BinderTypeApiQuery Cache { protected get; init; }
}
