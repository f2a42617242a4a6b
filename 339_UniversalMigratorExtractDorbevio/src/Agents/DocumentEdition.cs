/*
 * Names the document editions: Stacked plus the same three names as DocumentVersion; Stacked is
 * value 0, so it is the default.
 */
namespace UniversalMigrator.Extract.Dorbevio.Agents;

	internal enum DocumentEdition
	{
		Stacked,
		Original,
		Annotated,
		Redacted,
	}
