using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;
    using UniversalMigrator.Data.Tables;

    /// <summary>
    /// Addresses are keyed by their own Id, not by contact; creating the unique index fails if two
    /// addresses share an Id.
    /// </summary>
    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(ContactAddresses) + " ALTER COLUMN " + nameof(ContactAddressCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(ContactAddresses) + "_Id" + " ON " + nameof(ContactAddresses) + "(" + nameof(ContactAddressCache.Id) + ")")]
    internal partial class ContactAddressCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactAddress>
    {
    }
}
