using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Extract.Lawmatics.Common;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class MatterStageAgent : Agent<StageJson, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	public required UniversalMigrator.Common.Lawmatics.Agents.StageApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(StageJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetId(Input);

		if (Include_MatterStage.IsEnabled())
		{
			yield return new Frame<MatterStagePacket>
			{
				Original =
				{
					Id = Id,
					DisplayOrder = Input.Attributes?.Order,
					Subject = Input.Attributes?.Name ?? nameof(StageJson),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUri(Input),
				},
			}.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<StageJson> GetItemsAsync(
#if !NETSTANDARD2_0
		System.Threading.CancellationToken Token
#endif
	) => Cache;
}
