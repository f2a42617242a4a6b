/*
 * Maps TABLE_TYPE text case-insensitively: BASE TABLE to Table, VIEW to View, anything else or
 * null to Unknown.
 */
namespace Microsoft.Data.SqlClient.InformationSchema;

public static class TableTypes
{
    public static TableType Parse(string Input)
    {
        return Input?.ToUpperInvariant() switch
        {
            "BASE TABLE" => TableType.Table,
            "VIEW" => TableType.View,
            _ => TableType.Unknown,
        };
    }
}
