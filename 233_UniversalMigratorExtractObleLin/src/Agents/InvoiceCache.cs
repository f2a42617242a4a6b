/*
 * Specializes LegacyDatabaseDictionary for Invoice rows keyed by long, adding no members.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class InvoiceCache : LegacyDatabaseDictionary<LegacyDatabase, long, Invoice>
{

}
