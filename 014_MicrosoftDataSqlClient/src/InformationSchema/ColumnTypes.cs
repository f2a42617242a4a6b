/*
 * Maps a data type name, such as the DATA_TYPE text Column.Parser reads, to a ColumnType member by
 * exact name after upper-casing.
 */
namespace Microsoft.Data.SqlClient.InformationSchema;

public static class ColumnTypes
{
    public static ColumnType Parse(string Input)
    {
        // Upper-casing makes the match case-insensitive, so nvarchar and NVARCHAR both give
        // NVarChar. A null input makes the switch value null, which only the discard arm matches,
        // giving Unknown. Size suffixes are not stripped, so varchar(50) gives Unknown.
        return Input?.ToUpperInvariant() switch
        {
            "BIGINT" => ColumnType.BigInt,
            "BINARY" => ColumnType.Binary,
            "BIT" => ColumnType.Bit,
            "CHAR" => ColumnType.Char,
            "DATE" => ColumnType.Date,
            "DATETIME" => ColumnType.DateTime,
            "DATETIME2" => ColumnType.DateTime2,
            "DATETIMEOFFSET" => ColumnType.DateTimeOffset,
            "DECIMAL" => ColumnType.Decimal,
            "FLOAT" => ColumnType.Float,
            "INT" => ColumnType.Int,
            "MONEY" => ColumnType.Money,
            "NCHAR" => ColumnType.NChar,
            "NTEXT" => ColumnType.NText,
            "NUMERIC" => ColumnType.Numeric,
            "NVARCHAR" => ColumnType.NVarChar,
            "REAL" => ColumnType.Real,
            "SMALLDATETIME" => ColumnType.SmallDateTime,
            "SMALLINT" => ColumnType.SmallInt,
            "SMALLMONEY" => ColumnType.SmallMoney,
            "SQL_VARIANT" => ColumnType.SqlVariant,
            "TEXT" => ColumnType.Text,
            "TIME" => ColumnType.Time,
            "TIMESTAMP" => ColumnType.TimeStamp,
            "TINYINT" => ColumnType.TinyInt,
            "UNIQUEIDENTIFIER" => ColumnType.UniqueIdentifier,
            "VARBINARY" => ColumnType.VarBinary,
            "VARCHAR" => ColumnType.VarChar,
            "XML" => ColumnType.Xml,
            _ => ColumnType.Unknown,
        };
    }
}
