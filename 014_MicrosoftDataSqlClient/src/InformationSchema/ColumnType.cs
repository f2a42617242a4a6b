/*
 * SQL Server column data types that ColumnTypes.Parse maps from type name text, with Unknown as
 * the zero fallback. Members are numbered 1 through 33 in alphabetical order, each with an
 * explicit value.
 */
namespace Microsoft.Data.SqlClient.InformationSchema;

public enum ColumnType
{
    Unknown = 0,

    BigInt = 1,

    Binary = 2,

    Bit = 3,

    Char = 4,

    Date = 5,

    DateTime = 6,

    DateTime2 = 7,

    DateTimeOffset = 8,

    Decimal = 9,

    Float = 10,

    Geography = 11,

    Geometry = 12,

    HierarchyId = 13,

    Image = 14,

    Int = 15,

    Money = 16,

    NChar = 17,

    NText = 18,

    Numeric = 19,

    NVarChar = 20,

    Real = 21,

    SmallDateTime = 22,

    SmallInt = 23,

    SmallMoney = 24,

    SqlVariant = 25,

    Text = 26,

    Time = 27,

    TimeStamp = 28,

    TinyInt = 29,

    UniqueIdentifier = 30,

    VarBinary = 31,

    VarChar = 32,

    Xml = 33,
}
