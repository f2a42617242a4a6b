/*
 * A LegacyDatabaseDictionary of GLMaster records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class GLMasterCache : LegacyDatabaseDictionary<LegacyDatabase, long, GLMaster>
{
}
