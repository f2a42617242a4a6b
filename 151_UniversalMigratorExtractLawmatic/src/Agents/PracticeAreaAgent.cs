using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Extract.Lawmatics.Common;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class PracticeAreaAgent : Agent<PracticeAreaJson, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	public required UniversalMigrator.Common.Lawmatics.Agents.PracticeAreaApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetId(Input);

		if (Include_PracticeArea.IsEnabled())
		{
			yield return new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.Attributes?.Name ?? nameof(PracticeAreaJson),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUri(Input),
				},
			}.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<PracticeAreaJson> GetItemsAsync(
#if !NETSTANDARD2_0
		System.Threading.CancellationToken Token
#endif
	) => Cache;
}
