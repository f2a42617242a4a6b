/*
 * Turns subclass-supplied custom field definitions into an async value source with one entry per
 * Cid.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public abstract class CustomFieldDefinitionApiCache : AsyncDictionary<string, CustomFieldDefinitionJson>
    {
        protected abstract IEnumerable<CustomFieldDefinitionJson> GetCustomFieldDefinitions();
        /// <summary>
        /// GroupBy keeps first-seen order, so when two screens define the same Cid the earlier
        /// definition wins.
        /// </summary>
        protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync()
            => GetCustomFieldDefinitions()
                .GroupBy(x => x.Cid)
                .Select(x => x.First())
                .ToAsyncEnumerable();
    }
}
