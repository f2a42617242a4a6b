/*
 * Turns each DocumentCategory record into one DocumentCategoryPacket, carrying its derived id,
 * display order, subject and serialized raw content. The packet is yielded only when
 * Include_DocumentCategory is enabled, and is created through CreateIfValid.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Extract.JalmeVan.Queries;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class DocumentCategoryAgent
	: Agent<DocumentCategory, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
	{
		string DocumentCategoryId = GetDocumentCategoryId(Input.Id);
		// The explicit long cast, widened to long?, means the packet always carries a non-null
		// display order.
		long? DisplayOrder = (long)Input.DisplayOrder;
		if (Include_DocumentCategory.IsEnabled())
			yield return new Frame<DocumentCategoryPacket>
			{
				Original =
				{
					Id = DocumentCategoryId,
					DisplayOrder = DisplayOrder,
					Subject = Input.Subject
				},
				Source =
				{
					Content = SerializeToString(Input.Raw_Content)
				}
			}.CreateIfValid();
	}
}
