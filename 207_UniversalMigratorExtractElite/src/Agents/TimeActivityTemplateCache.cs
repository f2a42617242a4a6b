/*
 * Caches time activity templates from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class TimeActivityTemplateCache : LegacyDatabaseDictionary<LegacyDatabase, string, TimeActivityTemplate>;
