/*
 * Names a dictionary of InvoiceTransaction values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceTransactionCache : LegacyDatabaseDictionary<LegacyDatabase, long, InvoiceTransaction>;
