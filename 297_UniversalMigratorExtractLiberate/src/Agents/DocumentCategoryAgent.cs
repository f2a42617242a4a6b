/*
 * Converts cached standard document categories into DocumentCategoryPacket frames, one per input,
 * but only while the document-category include is enabled. Each packet's Subject joins the
 * subjects of every category reached by following ReferenceCode lookups.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class DocumentCategoryAgent: Agent<
	global::UniversalMigrator.Extract.Liberate.Legacy.DocumentCategory_Standard,
	global::UniversalMigrator.Agents.Include_Any
	>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
	public required StandardDocumentCategoryCache Cache { protected get; init; }
	public required DocumentCategoryCache_ByReferenceCode DocumentCategoriesByReferenceCode { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		DocumentCategory_Standard Input,
		QueryExtractorInputContext InputContext
		)
	{
		var id = GetDocumentCategoryId(Input.Id);

		if (Include_DocumentCategory.IsEnabled(false))
		{
			LinkedList<DocumentCategory_Standard> inputs = [];
			HashSet<DocumentCategory_Standard> visited = [];
			DocumentCategory_Standard? currentInput = Input;
			// Walks ReferenceCode links; the visited set stops cycles, and a blank code leaves
			// currentInput unchanged, so the next Add fails and ends the loop.
			while ((currentInput is not null) && visited.Add(currentInput))
			{
				// AddFirst puts the last category reached first and Input last: if A references B,
				// inputs becomes [B, A].
				inputs.AddFirst(currentInput);

				if (currentInput.ReferenceCode.IsNotBlank())
				{
					// A null match or a non-standard entry ends the walk.
					currentInput = DocumentCategoriesByReferenceCode.ByIds[currentInput.ReferenceCode].FirstOrDefault() as DocumentCategory_Standard;
				}
			}

			var subject = inputs.Select(x => x.Subject).JoinSeparator(1);

			Frame<DocumentCategoryPacket> output = new ();
			output.Original.Id = id;
			output.Original.DisplayOrder = Input.DisplayOrder;
			output.Original.ReferenceCode = Input.ReferenceCode;
			output.Original.Subject = subject;
			yield return output.Create();
		}
	}
	
	protected override IAsyncEnumerable<DocumentCategory_Standard> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
