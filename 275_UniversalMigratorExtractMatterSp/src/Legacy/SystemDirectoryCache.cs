using System.Data.SqlClient;
using Framework;
using Framework.LegacyEncryption;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// System directory records keyed by their long database id.
/// </summary>
internal class SystemDirectoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, SystemDirectory>
{
}
