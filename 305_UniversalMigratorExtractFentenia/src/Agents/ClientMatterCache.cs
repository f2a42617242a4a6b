/*
 * Dictionary of ClientMatter values, keyed by string, over the legacy database.
 */
using UniversalMigrator.Extract.FenteniaAccounting.Legacy;

namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

internal class ClientMatterCache : LegacyDatabaseDictionary<LegacyDatabase, string, ClientMatter>;
