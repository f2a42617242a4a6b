/*
 * Names a dictionary of ActivityTagTemplate values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagTemplateCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTagTemplate>;
