/*
 * Turns each practice area row into a practice area packet that keeps the row's own id, reference
 * code and subject, but only while the practice area switch is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Each practice area keeps its code as its id, which matters name.
/// </summary>
internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		// With the switch off, the row yields nothing and the sequence ends empty.
		if (Include_PracticeArea.IsEnabled())
		{
			yield return new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id = Input.Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				},
			}.Create();
		}
	}
}
