/*
 * Groups the blank-first-name contacts held by CompanyContactCache by LastName, so several
 * contacts can share one key.
 */
using System;
using System.Collections.Generic;

using UniversalMigrator;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class CompanyContactsByNameCache : AsyncLookup<string, global::UniversalMigrator.Extract.Abacus.Legacy.Contact>
{
    public required CompanyContactCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Keys on LastName alone, so contacts with the same surname fall into one group.
    /// </summary>
    protected override string GetId(global::UniversalMigrator.Extract.Abacus.Legacy.Contact Input) => Input.LastName;

    /// <summary>
    /// Keys match case-insensitively under the invariant culture, so "Smith" and "SMITH" land in
    /// the same group.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Abacus.Legacy.Contact> GetValuesAsync() => Cache;
}
