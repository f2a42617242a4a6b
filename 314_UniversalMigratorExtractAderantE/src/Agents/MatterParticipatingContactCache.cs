/*
 * Names a dictionary of MatterParticipatingContact values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class MatterParticipatingContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterParticipatingContact>;
