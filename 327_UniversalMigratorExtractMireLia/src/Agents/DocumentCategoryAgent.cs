/*
 * Turns each legacy DocumentCategory into a category packet carrying its Id and reference code,
 * emitted only when the include flag is enabled.
 */
namespace UniversalMigrator.Extract.MireLia.Agents;

using Storage;
using UniversalMigrator.Agents;
using Legacy;

internal class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
	{
		var Id = Input.Id;

		// Categories with a null or empty reference code are dropped and yield nothing.
		if (FlagOptions.IsEnabled(Include_DocumentCategory, false) && Input.ReferenceCode.IsNotNullOrEmpty()) yield return new Frame<DocumentCategoryPacket>
		{
			Original = { Id = Id, ReferenceCode = Input.ReferenceCode },
		}.CreateIfValid();
	}
}
