/*
 * A LegacyDatabaseDictionary of PracticeArea records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, long, PracticeArea>
{
}
