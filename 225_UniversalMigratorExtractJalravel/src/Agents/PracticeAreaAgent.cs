/*
 * Converts each legacy practice area into at most one practice area packet, which is emitted only
 * when the practice area include flag check passes and carries the whole input record serialized
 * as its source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Data;
using UniversalMigrator.Verticals.ContractManagement.Migration;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		// The same derived id fills both Id and Subject below, so the packet has no separate
		// display text.
		var Id = Input.Category.GetPracticeAreaId(Input.Instance);

		if (FlagOptions.IsEnabled(Include_PracticeArea, false))
		{
			var PracticeArea = new Frame<PracticeAreaPacket>
					{ Original = { Id = Id, Subject = Id }, Source = { Content = SerializeToString(Input) } }.Create();

			yield return PracticeArea;
		}
	}
}
