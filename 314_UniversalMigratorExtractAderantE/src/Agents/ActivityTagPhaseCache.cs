/*
 * Names a dictionary of ActivityTagPhase values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagPhaseCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTagPhase>;
