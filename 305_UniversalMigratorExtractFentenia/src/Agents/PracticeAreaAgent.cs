/*
 * Turns each legacy practice area into one practice area packet. Its id is turned into text, and a
 * null subject or description becomes an empty string.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_PracticeArea>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		PracticeArea Input,
		QueryExtractorInputContext InputContext
	)
	{
		var Id = $"{Input.Id}";

		yield return new Frame<PracticeAreaPacket>
		{
			Original =
			{
				Id = Id,
				Subject = Input.Subject ?? "",
				Description = Input.Description ?? ""
			}
		}.Create();
	}
}
