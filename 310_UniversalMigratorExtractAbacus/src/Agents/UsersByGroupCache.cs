/*
 * Groups the user groups from UserGroupCache by the Id of their Parent, giving a lookup from a
 * group Id to its direct child groups.
 */
using System.Collections.Generic;

using UniversalMigrator;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class UsersByGroupCache : AsyncLookup<string, global::UniversalMigrator.Extract.Abacus.Legacy.UserGroup>
{
    public required UserGroupCache Cache
    {
        protected get;
        init;
    }

    protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Abacus.Legacy.UserGroup> GetValuesAsync() => Cache;

    /// <summary>
    /// The null-conditional access returns null for a group without a Parent. How that null key is
    /// stored is left to AsyncLookup.
    /// </summary>
    protected override string GetId(global::UniversalMigrator.Extract.Abacus.Legacy.UserGroup Input) => Input.Parent?.Id;
}
