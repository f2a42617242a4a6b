/*
 * Supplies contact custom field definitions by flattening the CustomControlList of every screen in
 * the injected ContactCustomScreenApiCache, leaving duplicate removal by Cid to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class ContactCustomFieldDefinitionApiCache : CustomFieldDefinitionApiCache
    {
        public required ContactCustomScreenApiCache Cache { protected get; init; }

        protected override IEnumerable<CustomFieldDefinitionJson> GetCustomFieldDefinitions()
            => Cache.SafeValues
                .SelectMany(x => x.CustomControlList.EmptyIfNull());
    }
}
