namespace UniversalMigrator.Extract.ClinicCases.Legacy;

/// <summary>
/// Builds the queries of the rows that are read whole from a table of their own name.
/// </summary>
internal static class SQLParser
{
	/// <summary>
	/// Every column of every row of the table.
	/// </summary>
	public static string Select(string Table) => $"SELECT * FROM {Table}";
}
