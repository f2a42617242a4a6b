/*
 * Maps a column type name to ColumnType ignoring case; null or any unlisted name gives Unknown, so
 * "money" gives Money.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class ColumnTypes
{
	public static ColumnType Parse(string Input)
	{
		return Input?.ToUpperInvariant() switch
		{
			"MONEY" => ColumnType.Money,
			"TEXT" => ColumnType.Text,
			"VARCHAR" => ColumnType.VarChar,
			"DATE" => ColumnType.Date,
			"INTEGER" => ColumnType.Integer,
			"DATETIME" => ColumnType.DateTime,
			_ => ColumnType.Unknown,
		};
	}
}
