/*
 * Builds one search dialog per file cabinet from the dialog cache, keyed by cabinet id, with each
 * dialog's query trimmed to its hierarchy fields.
 */
using System.Collections.Immutable;
using System.Data;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class CabinetFolderStructureApiCache : AsyncDictionary<string, DialogJson>
{
	public required DialogApiCache Cache { protected get; init; }
	protected override string GetId(DialogJson Input) => Input.FileCabinetId;
	protected override async IAsyncEnumerable<DialogJson> GetValuesAsync()
	{
		// Sorting by cabinet and then by IsDefault descending puts a default search dialog first
		// in each cabinet, so DistinctBy keeps that one and drops the rest.
		List<DialogJson> DialogJsons = Cache.Values.Where(x => x.Type == DialogJsonType.Search).OrderBy(x => x.FileCabinetId).ThenByDescending(x => x.IsDefault).DistinctBy(x => x.FileCabinetId).ToList();
		foreach (DialogJson Dialog in DialogJsons)
		{
			// Names match case-insensitively, and a dialog without fields yields an empty set, so
			// its query keeps no fields; a null query stays null.
			HashSet<string> TreeFields = Dialog.Fields.EmptyIfNull().Where(x => x.IsHierarchy).Select(x => x.DbFieldName).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
			yield return Dialog with
			{
				Query = Dialog.Query is null ? null : Dialog.Query with
				{
					Fields = Dialog.Query.Fields.EmptyIfNull().Where(x => TreeFields.Contains(x)).ToImmutableArray(),
				},
			};
		}
	}
}
