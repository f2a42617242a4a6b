/*
 * Database recovery models, with Unknown as the zero default value.
 */
namespace Microsoft.Data.SqlClient;

public enum SqlDatabaseRecoveryModel
{
    Unknown = 0,

    Full = 1,

    BulkLogged = 2,

    Simple = 3,
}
