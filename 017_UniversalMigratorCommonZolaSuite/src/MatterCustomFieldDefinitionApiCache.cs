/*
 * Supplies matter custom field definitions by flattening the CustomControlList of every screen in
 * the injected PracticeAreaCustomScreenApiCache, leaving duplicate removal by Cid to the base
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class MatterCustomFieldDefinitionApiCache : CustomFieldDefinitionApiCache
    {
        public required PracticeAreaCustomScreenApiCache Cache { protected get; init; }

        protected override IEnumerable<CustomFieldDefinitionJson> GetCustomFieldDefinitions()
            => Cache.SafeValues
                .SelectMany(x => x.CustomControlList.EmptyIfNull());
    }
}
