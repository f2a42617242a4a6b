/*
 * Converts each legacy Office row into an OfficePacket frame holding the mapped id and the
 * subject, and emits it only while the office include option is enabled.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class OfficeAgent : Agent<
		Legacy.Office
	, UniversalMigrator.Agents.Include_Any
>
{
	public required UniversalMigrator.Agents.Include_Office Include_Office { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.Office Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// The id is mapped before the include check, so it is computed even when nothing is
		// emitted.
		var Id = GetOfficeId(Input.Id);

		// When disabled, the iterator ends without yielding anything for this row.
		if (Include_Office.IsEnabled())
		{
			var Frame = new Storage.Frame<Storage.OfficePacket>
			{
				Original = {
					Id = Id,
					Subject = Input.Subject,
				},
			}.CreateIfValid();
			yield return Frame;
		}
	}
}
