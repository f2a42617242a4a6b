/*
 * Emits one document category packet per category held in the category cache, when the document
 * category include option is enabled. The cache itself is the item stream, each raw id is
 * normalised through GetDocumentCategoryId, and the category name becomes the subject.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

internal class DocumentCategoryAgent : Agent<DocumentCategoryJson, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
	public required DocumentCategoryApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategoryJson Input, QueryExtractorInputContext InputContext, UniversalMigrator.Connectivity.CloudLex.ApiClient ApiClient)
	{
		// The id is derived before the include check, so the conversion runs even when no packet
		// is produced.
		var InputId = GetDocumentCategoryId(Input.Id);
		if (this.Include_DocumentCategory.IsEnabled())
		{
			var Packet = new Frame<DocumentCategoryPacket>()
			{
				Original = new()
				{
					Id = InputId,
					Subject = Input.Doc_Category_Name ?? ""
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};
			yield return Packet.Create();
		}
	}

	protected override IAsyncEnumerable<DocumentCategoryJson> GetItemsAsync(CancellationToken Token) => this.Cache;
}
