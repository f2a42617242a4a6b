using UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Agents;

/// <summary>
/// Turns each legacy practice area into a practice area, named by its description.
/// </summary>
internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		if (Include_PracticeArea.IsEnabled())
			yield return new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Description,
				},
			}
			.WithMeta(Input)
			.CreateIfValid();
	}
}
