/*
 * Converts each legacy document category into one document category packet when its include switch
 * is enabled. It copies the reference code and subject under an id aggregated from the input id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;


namespace UniversalMigrator.Extract.PerfectLaw.Agents;


internal class DocumentCategoryAgent
	: Agent<DocumentCategory, Include_Any>
{
	 public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (DocumentCategory Input, QueryExtractorInputContext InputContext)
	{
		var DocumentCategory_Id = Frame.AggregateId(Input.Id);

		// With the switch off, the item yields nothing and its async sequence is empty.
		if (Include_DocumentCategory.IsEnabled())
		{
			yield return new Frame<DocumentCategoryPacket>()
			{
				Original =
				{
					Id = DocumentCategory_Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				},
			}
			.Create();
		}
	}
}
