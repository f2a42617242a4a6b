/*
 * Turns each binder category record from the injected query into a matter category packet whose
 * source content is the serialized record. The packet is emitted only when the matter category
 * switch is enabled.
 */
namespace UniversalMigrator.Extract.LandeDex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;

/// <summary>Converts data retrieved from the source into <c>MID</c> <see cref="Packet"/> objects.</summary>
internal class BinderCategoryAgent: Agent<BinderCategoryJson, Include_Any>
{
  protected override async IAsyncEnumerable<object> ConvertItemAsync(BinderCategoryJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
  {
    // This is the same helper BinderAgent uses for a matter's category link, so both refer to the
    // same category.
    var id = GetBinderCategoryId(Input.Id);

    if(Include_MatterCategory.IsEnabled())
    {
      yield return new Frame<MatterCategoryPacket>
      {
        Original =
        {
          Id = id,
          Subject = Input.CatName ?? "untitled",
        },
        Source = { Content = Serialize(Input) },
      }.Create();
    }
  }

  protected override IAsyncEnumerable<BinderCategoryJson> GetItemsAsync(CancellationToken Token)
  {
    // Items come directly from the injected query object, which is itself an async sequence.
    return Cache;
  }

  public required Include_MatterCategory Include_MatterCategory { protected get; init; }
  public required BinderCategoryApiQuery Cache { protected get; init; }
}
