/*
 * Yields one practice area packet for each non-blank matter type key in the client-matter cache,
 * but only when practice areas are enabled. ConvertItemAsync passes items through unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeltaVik.Agents;
internal class PracticeAreaAgent
	: Agent<object, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea
		{ protected get; init; }

	public required ClientMatterCsvCache_ByMatterType Cache
		{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync
			(
				object Input,
				QueryExtractorInputContext InputContext
			)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync
			(
				CancellationToken Token
			)
	{
		if (this.Include_PracticeArea.IsEnabled())
		{
			// The keys of the by-matter-type cache are the matter types. Blank keys are dropped so
			// that no practice area gets an empty id.
			IEnumerable<string> matterTypes
				= (from matter in this.Cache.ByIds
				select matter.Key)
				.WhereIsNotBlank();
			foreach (string matterType in matterTypes)
			{
				// The matter type serves as both the packet's id and its subject.
				var response
					= new Frame<PracticeAreaPacket>()
					{
						Original =
						{
							Id = matterType,
							Subject = matterType,
						}
					}
					.Create();
				yield return response;
			}
		}
	}
}
