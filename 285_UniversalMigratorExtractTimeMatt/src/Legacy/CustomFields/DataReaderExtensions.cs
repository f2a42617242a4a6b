namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// The select text of the custom field columns that a record's reader reads back by name.
/// </summary>
internal static class DataReaderExtensions
{
	/// <summary>
	/// Every column that the schema lists, under its own name, in the order of the schema; the
	/// database schema name is that of the table the query reads.
	/// </summary>
	public static string CustomFields_AsSelect(string Schema, CustomFieldSchema Fields)
		=> string.Join(", ", Fields.GetColumns().Select(x => x.Column?.Name).WhereIsNotBlank().Distinct(StringComparer.InvariantCultureIgnoreCase).Select(x => "[" + x + "]"));
}
