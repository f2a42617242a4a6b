/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, long and Invoice, and adds no members of
 * its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class InvoiceCache : LegacyDatabaseDictionary<LegacyDatabase, long, Invoice> { }
