/*
 * Caches InvoiceBalance records read from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class InvoiceBalanceCache
	: LegacyDatabaseDictionary<LegacyDatabase, string, InvoiceBalance>
{
}
