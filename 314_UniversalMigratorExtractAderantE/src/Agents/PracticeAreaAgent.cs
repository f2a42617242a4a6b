/*
 * Turns each practice area from its cache into one practice area packet carrying its id, subject
 * and update time. Nothing is yielded when the include flag is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

using Thing = UniversalMigrator.Extract.AderantExpert.Legacy.PracticeArea;
using Thing_Packet = UniversalMigrator.Storage.PracticeAreaPacket;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PracticeAreaAgent
	: Agent<Thing, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	public required PracticeAreaCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Thing Input, QueryExtractorInputContext InputContext)
	{
		// A null id throws before the include flag is checked, so an excluded practice area with
		// no id still fails.
		var Id = Input.Id ?? throw new InvalidOperationException($"{nameof(Thing)} has no {nameof(Thing.Id)}");

		if (Include_PracticeArea)
		{
			yield return new Frame<Thing_Packet>()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.Id,
					Subject = Input.Subject,
					Updated = { At = Input.Updated_At },
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<Thing> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
