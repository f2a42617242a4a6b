/*
 * Turns each code cached under the matter record type into one practice-area packet, using the
 * code's Id as both Id and ReferenceCode and copying its Subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class PracticeAreaAgent : Agent<Code, Include_PracticeArea>
{
	public required TypeToCodeCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Code Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<PracticeAreaPacket>
		{
			Original =
			{
				Id = Input.Id,
				ReferenceCode = Input.Id,
				Subject = Input.Subject
			}
		}.Create();
	}

	/// <summary>
	/// Only the RecordTypes.Matter entry of Cache.ByIds is read, so codes of other record types
	/// never become practice areas.
	/// </summary>
	protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token) =>
		Cache.ByIds[RecordTypes.Matter].ToAsyncEnumerable();
}
