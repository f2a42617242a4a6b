/*
 * Kind of INFORMATION_SCHEMA table entry, Unknown as zero.
 */
namespace Microsoft.Data.SqlClient.InformationSchema;

public enum TableType
{
    Unknown = 0,

    Table = 1,

    View = 2,
}
