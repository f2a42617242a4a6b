using UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// Turns each distinct pair of practice area and case type that the matters carry into a practice
/// area, under the id that the matter agent gives its matters' practice area.
/// </summary>
internal class PracticeAreaAgent : Agent<MatterJson, Include_PracticeArea>
{
	public required MatterGetApiQuery Cache { protected get; init; }

	/// <summary>
	/// The id of the practice area that a matter's practice area and case type make together; blank
	/// parts are left out, so a matter with neither has none.
	/// </summary>
	public static string PracticeAreaId(string? PracticeArea, string? CaseType) => Frame.AggregateId([.. new[] { PracticeArea, CaseType }.WhereIsNotBlank()]);

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<PracticeAreaPacket>
		{
			Original =
			{
				Id = PracticeAreaId(Input.PracticeArea, Input.CaseType),
				Subject = new[] { Input.PracticeArea, Input.CaseType }.WhereIsNotBlank().JoinDash(),
			},
		}.CreateIfValid();
	}

	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache.DistinctBy(x => PracticeAreaId(x.PracticeArea, x.CaseType));
}
