/*
 * Derives two cached views: a property list flattened from the cached definitions, and a full-text
 * search over person nodes. The person results feed a lookup from each person's home-folder
 * property value to their username, so a home folder can be mapped back to its owner. The property
 * query reads DefinitionApiCache when it runs, so that cache must be filled first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class PropertyApiQuery : AsyncQuery<PropertyJson>
{
    public required DefinitionApiCache Cache { protected get; init; }

    /// <summary>
    /// Definitions can share properties, and DistinctBy keeps the first one seen for each Id. For
    /// example, two aspects listing the same property id give one entry. The list is built
    /// synchronously and only then exposed as an async sequence.
    /// </summary>
    protected override IAsyncEnumerable<PropertyJson> GetValuesAsync(CancellationToken Token) => Cache.Values
        .SelectMany(x => x.Properties.EmptyIfNull())
        .DistinctBy(x => x.Id)
        .ToList()
        .ToAsyncEnumerable();
}

public class PropertyApiCache : AsyncDictionary<string, PropertyJson, PropertyJson>.FromQuery<PropertyApiQuery> { }

public class PersonNodeSearchQuery : ApiQuery<NodeJson>
{
    protected override IAsyncEnumerable<NodeJson> GetValuesAsync(ApiClient ApiClient, PersonJson User, CancellationToken Token)
    {
        var Request = new SearchRequest
        {
            Query = $"TYPE:\"{PersonJson.TypeId}\"",
            QueryLanguage = SearchRequestLanguage.FullText,
            Include = [PropertyNames.CM_HomeFolder]

        };
        // The `with` expression copies the query, replacing only Threads, so search pages are
        // fetched at the web-request concurrency level.
        return ApiClient.SearchList.GetQuery<NodeJson>(Request) with { Threads = AgentConcurrency.WebRequests };
    }
}

public class PersonNodeSearchCache : AsyncDictionary<string, NodeJson, NodeJson>.FromQuery<PersonNodeSearchQuery> { }

public class Map_Node_To_Person : AsyncLookup<string, string, NodeJson>.FromQuery<PersonNodeSearchCache>
{
    /// <summary>
    /// The key is the home-folder value, so people sharing one home folder would group under the
    /// same key.
    /// </summary>
    protected override string GetId(NodeJson Input) => PropertyValues.GetStringValue(Input.Properties, PropertyNames.CM_HomeFolder);
    protected override string GetValue(NodeJson Input) => PropertyValues.GetStringValue(Input.Properties, PropertyNames.CM_UserName);
}
