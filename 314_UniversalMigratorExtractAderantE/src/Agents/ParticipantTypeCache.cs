/*
 * Names a dictionary of ParticipantType values under string keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ParticipantTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, ParticipantType>;
