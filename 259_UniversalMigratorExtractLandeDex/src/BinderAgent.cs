/*
 * Turns each binder record from the injected query into up to two packets: a matter, and a link
 * placing that matter in its binder category. Each packet is emitted only when its own include
 * switch is enabled. Both packets share the same converted binder id.
 */
namespace UniversalMigrator.Extract.LandeDex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;

/// <summary>Converts data retrieved from the source into <c>MID</c> <see cref="Packet"/> objects.</summary>
internal class BinderAgent: Agent<BinderJson, Include_Any>
{
  protected override async IAsyncEnumerable<object> ConvertItemAsync(BinderJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
  {
    var id = GetBinderId(Input.Id);

    if(Include_Matter.IsEnabled())
    {
      // Only values above zero count as active. For example, IsActive 1 with Deleted 0 gives
      // Active, and IsActive 0 gives Closed.
      var status = Input.IsActive is > 0 ? PacketStatus.Active : PacketStatus.Closed;

      // according to the old code, deleted should take precedence over open/closed
      if(Input.Deleted is > 0)
        status = PacketStatus.Deleted;

      // The practice-area reference goes through GetBinderTypeId, the same helper BinderTypeAgent
      // uses for its packet ids, so the two match.
      yield return new Frame<MatterPacket>
      {
        Original =
        {
          Status = status,
          Id = id,
          Subject = Input.BinderName ?? "untitled",
          ClientContact = { Id = GetClientId(Input.ClientId)},
          PracticeArea = { Id = GetBinderTypeId(Input.BinderTypeId)},
        },
        Source = { Content = Serialize(Input) },
      }.Create();
    }

    if(Include_MatterCategoryParticipatingMatter.IsEnabled())
    {
      // The binder id serves as both this link's id and its participant id, and the participant is
      // typed as a matter. This packet has no source content and is finished with CreateIfValid
      // rather than Create.
      yield return new Frame<MatterCategoryParticipatingEntityPacket>
      {
        Original =
        {
          Id = id,
          MatterCategory = { Id = GetBinderCategoryId(Input.BinderCatId) },
          Participant =
          {
            Type = MigrationDbContextTables.MatterPacket,
            Id = id,
          },
        },
      }.CreateIfValid();
    }
  }

  protected override IAsyncEnumerable<BinderJson> GetItemsAsync(CancellationToken Token)
  {
    return Cache;
  }

  public required Include_Matter Include_Matter { protected get; init; }
  public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }
  public required BinderApiQuery Cache { protected get; init; }
}
