/*
 * Merges standard and custom document categories into one lookup keyed by reference code.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class DocumentCategoryCache_ByReferenceCode
	: AsyncLookup<string, DocumentCategory>
{
	public required StandardDocumentCategoryCache Cache1 { protected get; init; }
	public required CustomDocumentCategoryCache Cache2 { protected get; init; }

	protected override string GetId(DocumentCategory Input)
		=> Input.ReferenceCode;

	/// <summary>
	/// Yields all of Cache1's values before any of Cache2's, so standard categories come first;
	/// nothing is awaited inside.
	/// </summary>
	protected override async IAsyncEnumerable<DocumentCategory> GetValuesAsync()
	{
		foreach(var x in Cache1.Values)
		{
			yield return x;
		}

		foreach(var x in Cache2.Values)
		{
			yield return x;
		}
	}
}
