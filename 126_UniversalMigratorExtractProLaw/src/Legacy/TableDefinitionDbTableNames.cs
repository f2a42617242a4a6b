/*
 * Holds the table names CONTACT and CASE as RegionalizedString values, built once through AsText
 * when the class initializes.
 */
#pragma warning disable SA1649 // File name should match first type name
namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class TableDefinitionDbTableNames
{
	public static RegionalizedString Contact
	{
		get;
	} = "CONTACT".AsText();

	public static RegionalizedString Matter
	{
		get;
	} = "CASE".AsText();
}
