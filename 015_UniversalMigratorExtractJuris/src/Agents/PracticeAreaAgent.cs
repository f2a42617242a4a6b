using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// Each practice area keeps its code as its id, which matters name.
/// </summary>
internal class PracticeAreaAgent : Agent<PracticeArea, Include_PracticeArea>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<PracticeAreaPacket>
		{
			Original =
			{
				Id = Input.Id,
				ReferenceCode = Input.Id,
				Subject = Input.DisplayName,
			},
		}.Create();
	}
}
