/*
 * Builds a dictionary of custom form definitions by flattening the Forms list of each result
 * streamed from the injected practice-area query, with each list passed through EmptyIfNull.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class CustomFormDefinitionApiCache : AsyncDictionary<string, CustomFormDefinitionJson>
    {
        public required CustomFormDefinitionByPracticeAreaApiQuery Cache { protected get; init; }

        protected override IAsyncEnumerable<CustomFormDefinitionJson> GetValuesAsync()
            => Cache.SelectMany(x => x.Forms.EmptyIfNull().ToAsyncEnumerable());
    }
}
