using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Turns each distinct matter status into a matter stage; the status text is both the id, as the
/// matters name their stage, and the subject.
/// </summary>
internal class MatterStageAgent : Agent<string, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	public required MatterStageCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		if (Include_MatterStage.IsEnabled())
		{
			yield return new Frame<MatterStagePacket>
			{
				Original =
				{
					Id = Input,
					Subject = Input,
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => Cache;
}
