/*
 * Turns each group of document category CSV rows, keyed by category id, into one document category
 * packet frame. The groups come from the by-id lookup cache, and nothing is emitted when the
 * document category include is off.
 */
namespace UniversalMigrator.Extract.PeltaVik.Agents;

using CsvHelper;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

internal class DocumentCategoryAgent : Agent<IGrouping<string,DocumentCategoryCsv>, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	public required DocumentCategoryCsvCache_ByDocumentCategoryId Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<string,DocumentCategoryCsv> Group, QueryExtractorInputContext InputContext)
	{
		// A null group key falls back to Constants.None, so the id and the reference code are
		// never null.
		var Id = Group.Key ?? Constants.None;

		if (Include_DocumentCategory.IsEnabled())
		{
			// Only the first row of a group supplies the subject; other rows sharing the same id
			// are ignored.
			DocumentCategoryCsv CategoryCsv = Group.First();

			yield return new Frame<DocumentCategoryPacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Id,
					Subject = Frame.AggregateId(
						false,
						CategoryCsv.DocumentCategory1_Subject,
						CategoryCsv.DocumentCategory2_Subject),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<IGrouping<string, DocumentCategoryCsv>> GetItemsAsync(CancellationToken Token)
	{
		return Cache.ByIds.ToAsyncEnumerable();
	}
}
