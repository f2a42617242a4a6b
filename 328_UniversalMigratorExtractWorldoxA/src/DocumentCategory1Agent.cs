/*
 * Turns each cached document category row into one DocumentCategoryPacket frame. GetItemsAsync
 * streams the rows already held in the injected parsed cache, and ConvertItemAsync maps each row's
 * status, id and subject onto the packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

using AsyncEnumerable = System.Linq.AsyncEnumerable;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory1Agent
	: Agent<DocumentCategory1Csv, DocumentCategory1AgentOptions>
{
	public required DocumentCategory1CsvCache Cache
		{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory1Csv Input,
		UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// The packet Id is derived by GetDocumentCategoryId, while the raw CSV id is kept
		// separately as ReferenceCode.
		string Id_Category = GetDocumentCategoryId(Input.DocumentCategory1_Id);

		// Exactly one frame is yielded per input row.
		yield return new Frame<DocumentCategoryPacket>
		{
			Original =
			{
				Status = Input.DocumentCategory1_Status,
				Id = Id_Category,
				ReferenceCode = Input.DocumentCategory1_Id,
				Subject = Input.DocumentCategory1_Subject,
			},
		}.Create();
	}

	protected override IAsyncEnumerable<DocumentCategory1Csv> GetItemsAsync(CancellationToken Token) =>
		Cache.Values.ToAsyncEnumerable();
}
