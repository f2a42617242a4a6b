using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents;

/// <summary>
/// One practice area packet per matter type; a matter names its practice area by the type's id.
/// </summary>
internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		if (Include_PracticeArea.IsEnabled())
		{
			yield return new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					Subject = Input.Name,
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				},
				Source = { Content = Serialize(Input) },
			}.CreateIfValid();
		}
	}
}
