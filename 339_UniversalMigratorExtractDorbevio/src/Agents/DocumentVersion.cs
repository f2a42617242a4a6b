/*
 * Names the three document versions; Original is value 0, so it is the default.
 */
namespace UniversalMigrator.Extract.Dorbevio.Agents;

	internal enum DocumentVersion
	{
		Original,
		Annotated,
		Redacted,
	}
