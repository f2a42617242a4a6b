using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// Represents a REST API endpoint that provides HubSpot <see cref="AssociationDefinitionJson"/> instances.
/// </summary>
public class AssociationDefinitionDataEndpoint : Endpoint<AssociationDefinitionJson>
{
    protected override UriBuilder GetUri()
    {
        // Base URI of the definitions configuration resource; type-pair listings build their own
        // path below.
        return AbsoluteUri($"/crm/v4/associations/definitions/configurations/all");
    }

    public override IAsyncEnumerable<AssociationDefinitionJson> ListAsync(FilterRequestJson Filter, CancellationToken Token = default)
    {
        // Any other filter type yields an empty sequence rather than an error, since the labels
        // path needs both record types.
        return Filter is AssociationDefinitionFilterRequestJson Json ?
            ListAsync(Json, Token) :
            AsyncEnumerable.Empty<AssociationDefinitionJson>();
    }

    public async IAsyncEnumerable<AssociationDefinitionJson> ListAsync(AssociationDefinitionFilterRequestJson Filter, CancellationToken Token)
    {
        // This can occure if FromType/ToType wasn't provided.
        if (!Filter.FromType.IsNotBlank() || !Filter.ToType.IsNotBlank())
        {
            yield break;
        }

        var Deduplicator = new AssociationDefinitionDeduplicator();
        // A local function, not a string, because ListInternalAsync takes a URL factory; it reads
        // FromType and ToType from the filter each time it runs.
        UriBuilder Url() => AbsoluteUri($"/crm/v4/associations/{Filter.FromType}/{Filter.ToType}/labels");
        var Raws = ListInternalAsync<AssociationDefinitionJsonRaw>(Filter, Url, Token);
        await foreach (var Raw in Raws.DefaultAwait())
        {
            // A fresh deduplicator per enumeration, so labels are unique within one listing only;
            // a null result skips the raw.
            if (Deduplicator.Get(Raw, Filter.FromType, Filter.ToType) is { } Result)
            {
                yield return Result;
            }
        }
    }
}

/// <summary>
/// HubSpot, when querying for labels will return one per HubSpot instance. This deduplicator will remove the
/// multiples, just leaving a single <see cref="AssociationDefinitionJson"/> given the
/// <see cref="AssociationDefinitionJsonRaw"/> found from the HubSpot instance.
/// </summary>
internal class AssociationDefinitionDeduplicator
{
    /// <summary>
    /// Gets all cached <see cref="AssociationDefinitionJson"/>, where <see cref="AssociationDefinitionJson.Id"/> (helper
    /// of <see cref="AssociationDefinitionJsonRaw.TypeId"/>), will act as the key.
    /// </summary>
    private Dictionary<long, AssociationDefinitionJson> Cache { get; } = new Dictionary<long, AssociationDefinitionJson>();

    /// <summary>
    /// Given the <paramref name="Input"/>, will return a de-duplicated <see cref="AssociationDefinitionJson"/> (if
    /// not yet generated).
    /// </summary>
    /// <param name="Input"></param>
    /// <param name="FromType"></param>
    /// <param name="ToType"></param>
    /// <returns>
    /// A <see cref="AssociationDefinitionJson"/> given a <see cref="AssociationDefinitionJsonRaw.TypeId"/>, or null
    /// if <paramref name="Input"/> is null.
    /// </returns>
    public AssociationDefinitionJson? Get(AssociationDefinitionJsonRaw? Input, string FromType, string ToType)
    {
        AssociationDefinitionJson? Result = null;
        // Output is null for a null input or a raw without TypeId; when the Id is already cached,
        // null is returned so the duplicate is skipped.
        if (Input?.TypeId is { } Id && !Cache.TryGetValue(Id, out _))
        {
            Result = new AssociationDefinitionJson
            {
                Id = $"{Input.TypeId}",
                FromType = FromType,
                ToType = ToType,
                Category = Input.Category,
                Label = Input.Label,
            };
            // Caching by TypeId means a later raw with the same TypeId gets null back, so the
            // first label seen for an Id wins.
            Cache[Id] = Result;
        }

        return Result;
    }
}
