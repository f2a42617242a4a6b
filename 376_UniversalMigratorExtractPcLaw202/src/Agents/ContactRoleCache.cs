using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Roles keyed by long Id; the NOT NULL alter is listed ahead of the unique clustered index on
    /// that column.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(ContactRoles) + " ALTER COLUMN " + nameof(ContactRoleCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(ContactRoles) + "_Id" + " ON " + nameof(ContactRoles) + "(" + nameof(ContactRoleCache.Id) + ")")]
    internal partial class ContactRoleCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactRole>
    {
    }
}
