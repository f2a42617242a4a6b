using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;
    using UniversalMigrator.Data.Tables;
    /// <summary>
    /// The NOT NULL alter is listed before the unique clustered index; duplicate Ids make creating
    /// that index fail.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(Users) + " ALTER COLUMN " + nameof(UserCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(Users) + "_Id" + " ON " + nameof(Users) + "(" + nameof(UserCache.Id) + ")")]

    internal partial class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
    {
    }
}
