/*
 * Names a dictionary of InvoiceRelatedMatter values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceRelatedMatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, InvoiceRelatedMatter>;
