/*
 * Names a dictionary of MatterParticipatingContactRelationship values under long keys over
 * LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class MatterParticipatingContactRelationshipCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterParticipatingContactRelationship>;
