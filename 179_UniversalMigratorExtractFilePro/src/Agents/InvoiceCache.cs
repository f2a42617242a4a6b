/*
 * Distinct named subtype of LegacyDatabaseDictionary over LegacyDatabase, long and Invoice.
 */
using UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class InvoiceCache : LegacyDatabaseDictionary<LegacyDatabase, long, Invoice>
{
}
