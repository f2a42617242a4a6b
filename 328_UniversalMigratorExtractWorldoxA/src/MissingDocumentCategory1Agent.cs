/*
 * Creates placeholder document category records for category ids that document files reference but
 * the existing category cache lacks. GetItemsAsync yields those ids, and ConvertItemAsync turns
 * each one into a single frame with status Deleted and a warning comment.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingDocumentCategory1Agent : Csv.Agents.Agent<string, MissingDocumentCategory1AgentOptions>
{
	public required DocumentFileCsvTreeCache_ByDocumentCategory1Id Cache
	{
		protected get;
		init;
	}

	public required DocumentCategory1CsvCacheById Existing
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		var packetId = GetDocumentCategoryId(Input);

		// The raw id string fills reference code, subject and description, because no other
		// category data exists for it.
		var storage = new Storage.Frame<DocumentCategoryPacket>
				{
					Comment = Storage.FrameComments.Warning(MissingRecords.SynthesizedComment),
					Original =
					{
						Status = PacketStatus.Deleted,
						Id = packetId,
						ReferenceCode = Input,
						Subject = Input,
						Description = Input
					}
				}
				.Create();

		yield return storage;
	}

	/// <summary>
	/// Blank keys are skipped. The ids are copied into a list before the async conversion, so both
	/// caches are read once at the start.
	/// </summary>
	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => Cache.ByIds
			.Where(x => x.Key.IsNotBlank())
			.Where(x => !Existing.ByIds.Contains(x.Key))
			.Select(x => x.Key)
			.ToList()
			.ToAsyncEnumerable();
}
