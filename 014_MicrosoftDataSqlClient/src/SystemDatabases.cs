/*
 * Looks up the four system database names ignoring case, so MASTER or TempDB resolve to their
 * SqlDatabaseType. The table is built and frozen once, when the static property is initialised,
 * and never changes afterwards.
 */
using System.Collections.Frozen;

namespace Microsoft.Data.SqlClient;

/// <summary>
/// https://www.sqlservertutorial.net/sql-server-administration/sql-server-system-databases/
/// </summary>
public static class SystemDatabases
{
    public static FrozenDictionary<string, SqlDatabaseType> All { get; } =
        new Dictionary<string, SqlDatabaseType>()
        {
            {"master", SqlDatabaseType.Master},
            {"model", SqlDatabaseType.Model},
            {"tempdb", SqlDatabaseType.TempDb},
            {"msdb", SqlDatabaseType.MsDb},
        }.ToFrozenDictionary(StringComparer.InvariantCultureIgnoreCase);
}
