/*
 * Caches legacy custom field pick items keyed by long. A second cache regroups those same items
 * under the custom field they belong to.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

internal class CustomFieldPickItemCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldPickItem>
{ }

internal class CustomFieldPickItemCache_ByCustomFieldId
    : AsyncLookup<long, CustomFieldPickItem>
{
    public required CustomFieldPickItemCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Items are keyed by their CustomFieldId, so all pick items of one field share a key.
    /// </summary>
    protected override long GetId(
        CustomFieldPickItem Input) =>
        Input.CustomFieldId;
    protected override IAsyncEnumerable<CustomFieldPickItem> GetValuesAsync() =>
        Cache;
}
