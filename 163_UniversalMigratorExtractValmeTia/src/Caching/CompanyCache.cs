/*
 * Caches legacy company records keyed by a string.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching
{
  internal class CompanyCache
    : LegacyDatabaseDictionary<LegacyDatabase, string, Company>
  {
  }
}
