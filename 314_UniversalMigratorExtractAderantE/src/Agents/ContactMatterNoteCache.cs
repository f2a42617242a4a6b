/*
 * Names a dictionary of ContactMatterNote values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ContactMatterNoteCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactMatterNote>;
