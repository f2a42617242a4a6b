/*
 * Declares the column configuration cache: a LegacyDatabaseDictionary over LegacyDatabase, keyed
 * by long, with no added members.
 */
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ColumnConfigurationCache : LegacyDatabaseDictionary<LegacyDatabase, long, global::UniversalMigrator.Extract.Abacus.Legacy.ColumnConfiguration>;
