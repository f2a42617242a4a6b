/*
 * Loads every ManyToMany row from the legacy database and drops repeats with Distinct, by
 * ManyToMany equality, before the link lookups read them.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyCache : LegacyDatabaseArray<LegacyDatabase, ManyToMany>
    {
        protected override IAsyncEnumerable<ManyToMany> GetValuesAsync()
        {
            return base.GetValuesAsync()
                       .Distinct();
        }
    }
}
