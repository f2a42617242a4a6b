/*
 * Emits one practice-area packet for each distinct non-blank practice-area value across cached
 * client records, using that value as both id and subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LanneLix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LanneLix.Agents;

internal class PracticeAreaAgent : Agent<string, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	public required ClientCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		string Input,
		QueryExtractorInputContext InputContext)
	{
		// When the include setting is off, this item yields no packet.
		if (!Include_PracticeArea.IsEnabled())
			yield break;

		yield return new Frame<PracticeAreaPacket>()
		{
			Original =
				{
					Id = Input,
					Subject = Input
				}
		}.Create();
	}

	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
	{
		// Blanks are dropped before Distinct, so matters sharing an area produce one packet.
		return Cache.Values.Select(x => x.Matter_PracticeArea).WhereIsNotBlank().Distinct().ToAsyncEnumerable();
	}
}
