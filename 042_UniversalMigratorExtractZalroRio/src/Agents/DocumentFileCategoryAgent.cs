/*
 * Turns each document category row into a document category packet when category inclusion is
 * enabled. The packet's subject is the row's subject in the chosen language.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;

using UniversalMigrator.Extract.ZalroRio.Legacy;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

class DocumentFileCategoryAgent : Agent<DocumentFileCategory, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(DocumentFileCategory Input, QueryExtractorInputContext InputContext)
	{
		var extensionId = Frame.AggregateId($"{Input.Id}");
		if (Include_DocumentCategory.IsEnabled())
		{
			// GetLanguageValue picks one text out of the row's per-language subjects.
			var subject = GetLanguageValue(Input.Subjects);
			yield return new Frame<DocumentCategoryPacket>
			{
				Original =
				{
					Id = extensionId,
					Subject = subject,
				},
			}.CreateIfValid();
		}
	}
}
