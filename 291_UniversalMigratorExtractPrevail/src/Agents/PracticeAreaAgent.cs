using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// Turns one practice area into a practice area packet; matters point at it by its plain id.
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
					Id = Input.Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Name,
				}
			}.CreateIfValid();
	}
}
