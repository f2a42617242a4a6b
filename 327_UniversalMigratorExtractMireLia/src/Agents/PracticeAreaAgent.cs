/*
 * Emits one PracticeAreaPacket for each cached practice-area code, carrying its id, reference code
 * and subject, when Include_PracticeArea is enabled.
 */
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class PracticeAreaAgent : Agent<Code, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required CodeCache_ByCodeType Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Code Input, QueryExtractorInputContext InputContext)
	{
		string? practiceArea_Id = $"{Input.Id}";

		if (Include_PracticeArea.IsEnabled())
		{
			yield return new Frame<PracticeAreaPacket>()
			{
				Original =
				{
					Id = practiceArea_Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject
				}
			}.Create();
		}
	}

	/// <summary>
	/// Instead of querying, this reads the practice-area entries from the by-code-type cache and
	/// exposes them as an async sequence.
	/// </summary>
	protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token)
	{
		return Cache.ByIds[CodeTypes.PracticeArea].ToAsyncEnumerable();
	}
}
