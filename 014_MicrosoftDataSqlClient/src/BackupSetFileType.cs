/*
 * Kinds of file a backup set can hold, Unknown as zero.
 */
namespace Microsoft.Data.SqlClient;

public enum BackupSetFileType
{
    Unknown = 0,

    Data = 1,

    Log = 2,

    FullTextCatalog = 3,

    FileStream = 4,
}
