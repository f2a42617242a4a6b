/*
 * Turns each picklist item held in DocTypeCache into a document category packet, but only while
 * the document category include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

class DocumentCategoryAgent
	: Agent<PicklistItem, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory
	{ protected get; init; }


	public required DocTypeCache Cache
	{ protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		PicklistItem Input,
		QueryExtractorInputContext InputContext)
	{
		// A null item id falls back to F.Empty, so the packet always gets a non-null Id.
		var Id = Input.Id ?? F.Empty;

		if (Include_DocumentCategory.IsEnabled())
			yield return new Frame<DocumentCategoryPacket>
			{
				Original =
				{
					Status = GetPacketStatus(Input.Status),
					Id = Id,
					Subject = Input.Subject,
				},
			}.Create();
	}


	protected override IAsyncEnumerable<PicklistItem> GetItemsAsync(
		CancellationToken Token)
	{
		// The cache itself is the async source of items.
		return Cache;
	}
}
