/*
 * Keeps only the contacts from ContactCache whose FirstName is blank, and exposes them as a
 * separate async dictionary for the company-by-name lookup to read.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class CompanyContactCache : AsyncDictionary<string, global::UniversalMigrator.Extract.Abacus.Legacy.Contact>
{
    public required ContactCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Reads SafeValues from the injected ContactCache synchronously, then wraps the filtered
    /// sequence so it fits the async override.
    /// </summary>
    protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Abacus.Legacy.Contact> GetValuesAsync() =>
        Cache.SafeValues.Where(x => x.FirstName.IsBlank()).ToAsyncEnumerable();
}
