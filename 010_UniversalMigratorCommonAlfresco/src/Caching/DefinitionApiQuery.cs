/*
 * Gathers the type and aspect definitions already held in two caches, then fetches from the API
 * any parent type or mandatory aspect they name that is not among them, and yields the combined
 * list. Missing ids are worked out once from the cached set, so definitions fetched here are not
 * themselves scanned for further parents or aspects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Framework;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class DefinitionApiQuery : ApiQuery<DefinitionJson>
{
    public required TypeApiCache Cache1 { protected get; init; }
    public required AspectApiCache Cache2 { protected get; init; }

    protected override async IAsyncEnumerable<DefinitionJson> GetValuesAsync(ApiClient ApiClient, PersonJson User, CancellationToken Token)
    {
        // OfType drops null entries while treating both caches' values as the common definition
        // type, and ToList gives a mutable list so fetched definitions can be appended below.
        var All = Cache1.Values.OfType<DefinitionJson>()
            .Concat(Cache2.Values.OfType<DefinitionJson>())
            .WhereIsNotNull()
            .ToList();

        // Find the parent types and mandatory aspects that are referenced but not yet known
        var ById = All.ToLookup(x => x.Id);
        // For example, if types A and B both name parent C and C is not cached, Distinct leaves a
        // single C and so a single fetch.
        var ParentIds = All.OfType<TypeDefinitionJson>()
            .Select(x => x.ParentId)
            .WhereIsNotBlank()
            .Distinct()
            .Where(x => !ById.Contains(x))
            .ToList();
        var AspectIds = All.SelectMany(x => x.MandatoryAspects.EmptyIfNull())
            .WhereIsNotBlank()
            .Distinct()
            .Where(x => !ById.Contains(x))
            .ToList();

        // Get each missing parent type
        foreach (var i in ParentIds)
        {
            // Fetches run one after another, and a null result is skipped rather than added.
            var Definition = await ApiClient.TypeItem(i).GetAsync(Token).DefaultAwait();
            if (Definition is not null) All.Add(Definition);
        }

        foreach (var i in AspectIds)
        {
            var Definition = await ApiClient.AspectItem(i).GetAsync(Token).DefaultAwait();
            if (Definition is not null) All.Add(Definition);
        }

        // Nothing is yielded until every fetch has finished, because the whole list is built
        // first.
        foreach (var i in All) yield return i;
    }
}
