using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

/// <summary>
/// Emits one matter record for each matter that the matter filter lets through, as
/// <see cref="ContactAgent"/> does for contacts; closed and deleted matters keep that status.
/// </summary>
/// <remarks>
/// Written for the engine, which names this agent; no file of the tree holds it.
/// </remarks>
internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }

	public required Filter_Ids_FromCsv<MatterPacket> MatterFilter { protected get; init; }

	public required MatterQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var Id = GetMatterId(Input.Id);
		if (Include_Matter.IsEnabled() && MatterFilter.IsIdIncluded(Id))
		{
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Status = GetStatus(Input.DateClosed, Input.IsDeleted),
					Id = Id,
					ReferenceCode = $"{Input.Id}",
					Subject = Input.Name ?? string.Empty,
					Date_Opened = Input.DateOpened,
					Date_Closed = Input.DateClosed,
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;
}
