/*
 * Full dialog as loaded by id: the summary data plus its query and field definitions.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.DocuWare;

public record DialogJson : DialogSummaryJson
{
	public DialogJsonQuery? Query
	{
		get;
		init;
	}

	public ImmutableArray<DialogJsonField>? Fields
	{
		get;
		init;
	}
}
