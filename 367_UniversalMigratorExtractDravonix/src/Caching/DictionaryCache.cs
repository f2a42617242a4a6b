/*
 * Declares the id-keyed caches of legacy records, each a LegacyDatabaseDictionary over
 * LegacyDatabase with its key type and record type fixed.
 */
using UniversalMigrator.Extract.Dravonix.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Caching
{
    class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User> { }
    class UserCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, UserCategory> { }
    class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, Matter> { }
    class ParticipatingContactRoleCache : LegacyDatabaseDictionary<LegacyDatabase, long, ParticipatingContactRole> { }
    /// <summary>
    /// Unlike the others, this cache is keyed by string and holds ArTransactionCategory records.
    /// </summary>
    class InvoicePaymentTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, ArTransactionCategory> { }
    class InvoicePaymentAllocationCache : LegacyDatabaseDictionary<LegacyDatabase, long, InvoicePaymentAllocation> { }
}
