/*
 * Names a dictionary of PersonContactDetails values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PersonContactDetailsCache : LegacyDatabaseDictionary<LegacyDatabase, long, PersonContactDetails>;
