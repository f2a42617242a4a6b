/*
 * Turns every legacy PracticeArea_CaseType row into exactly one PracticeAreaPacket frame with its
 * id and subject.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class PracticeAreaAgent_CaseType : Agent<
		Legacy.PracticeArea_CaseType
	, UniversalMigrator.Agents.Include_PracticeArea
>
{
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.PracticeArea_CaseType Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// A null legacy id becomes an empty string instead of a null packet id.
		var Id = Input.Id ?? "";

		// No include option is checked here, so each row yields a frame.
		var Frame = new Storage.Frame<Storage.PracticeAreaPacket>
		{
			Original = {
				Id = Id,
				Subject = Input.Subject,
			},
		}.Create();
		yield return Frame;
	}
}
