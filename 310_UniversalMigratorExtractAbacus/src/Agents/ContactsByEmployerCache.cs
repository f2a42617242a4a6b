/*
 * Groups every contact from ContactCache by its Job_Employer text, giving a lookup from employer
 * to the contacts that list it.
 */
using System;
using System.Collections.Generic;

using UniversalMigrator;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ContactsByEmployerCache : AsyncLookup<string, global::UniversalMigrator.Extract.Abacus.Legacy.Contact>
{
    public required ContactCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Uses the raw Job_Employer value as the key, with no trimming, so spacing differences produce
    /// separate groups.
    /// </summary>
    protected override string GetId(global::UniversalMigrator.Extract.Abacus.Legacy.Contact Input) => Input.Job_Employer;

    /// <summary>
    /// The invariant, case-insensitive comparer treats "Acme" and "ACME" as one employer.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Abacus.Legacy.Contact> GetValuesAsync() => Cache;
}
