/*
 * Turns each legacy document category row into a category packet when its option is enabled,
 * keeping its reference code and subject as read.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

/// <summary>
/// Converts one document category; documents point at it through <see cref="Agent{TData, TOptions}.GetDocumentCategoryId"/>.
/// </summary>
internal class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
{
	/// <summary>
	/// Required, so the agent cannot be constructed without it.
	/// </summary>
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
	{
		// With the option off, the row yields nothing at all.
		if (Include_DocumentCategory.IsEnabled())
			yield return new Frame<DocumentCategoryPacket>
			{
				Original =
				{
					Id = GetDocumentCategoryId(Input.Id),
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				}
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
	}
}
