/*
 * Names a dictionary of InvoiceRelatedContact values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceRelatedContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, InvoiceRelatedContact>;
