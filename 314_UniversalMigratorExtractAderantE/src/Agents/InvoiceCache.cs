/*
 * Names a dictionary of Invoice values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceCache : LegacyDatabaseDictionary<LegacyDatabase, long, Invoice>;
