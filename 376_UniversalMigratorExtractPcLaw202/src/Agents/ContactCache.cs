using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Contacts keyed by long Id; the unique clustered index makes Id the physical order of the
    /// table.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(Contacts) + " ALTER COLUMN " + nameof(ContactCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(Contacts) + "_Id" + " ON " + nameof(Contacts) + "(" + nameof(ContactCache.Id) + ")")]
    internal partial class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>
    {
    }
}
