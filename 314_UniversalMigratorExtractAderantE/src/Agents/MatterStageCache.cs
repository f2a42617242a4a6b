/*
 * Names a dictionary of MatterStage values under string keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class MatterStageCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterStage>;
