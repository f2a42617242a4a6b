using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

/// <summary>
/// One practice area packet per legacy practice area; the matter agent links matters to it by the
/// same code.
/// </summary>
internal class PracticeAreaAgent : Agent<Legacy.PracticeArea, Include_PracticeArea>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		await Task.CompletedTask;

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
