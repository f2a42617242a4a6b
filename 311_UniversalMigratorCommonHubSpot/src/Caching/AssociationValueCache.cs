/*
 * Fetches HubSpot association values for a set of source object ids and keys each one by its (from
 * id, association definition id, to id) triple. The two lookup classes regroup the same cached
 * values, either by from id alone or by from id plus definition id. Subclasses supply the from ids
 * and may override the type getters. The listing request combines those ids, both types and the
 * paging limit.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Caching;

public abstract class AssociationValueCache : DictionaryApiCache<AssociationValueJson, (string From, string Definition, string To)>
{
    public abstract IEnumerable<string> FromIds();

    protected virtual string GetFromType()
    {
        var Result = FromType;

        // Throws ArgumentOutOfRangeException when IsBlank reports the type blank, so no listing
        // request is built without a from type; a subclass can override this method to return its
        // own value.
        return Result.IsBlank() ? throw new ArgumentOutOfRangeException() : Result;
    }

    protected virtual string GetToType()
    {
        var Result = ToType;

        return Result.IsBlank() ? throw new ArgumentOutOfRangeException() : Result;
    }

    private string FromType { get; }

    private string ToType { get; }

    /// <summary>
    /// Definition is null when a value has no AssociationDefinition, so such values share one key
    /// with the other definition-less values for the same pair of ids.
    /// </summary>
    protected override (string From, string Definition, string To) GetId(AssociationValueJson Input) =>
        (Input.FromObjectId, Input.AssociationDefinition?.Id, Input.ToObjectId);

    /// <summary>
    /// FromIds is enumerated into an immutable array each time a listing starts; GetFilterLimit
    /// returns 100 unless a subclass overrides it.
    /// </summary>
    protected override IAsyncEnumerable<AssociationValueJson> ListValues(ApiClient ApiClient, Endpoint<AssociationValueJson> Endpoint) => Endpoint.ListAsync(new AssociationValuesFilterRequestJson
    {
        FromIds = FromIds().ToImmutableArray(),
        FromType = GetFromType(),
        ToType = GetToType(),
        Limit = GetFilterLimit()
    });

    protected override Endpoint<AssociationValueJson> GetEndpoint(ApiClient ApiClient) => ApiClient.AssociationValueData;
}

public class AssociationValueCache_ByFromId<TValueCache> : AsyncLookup<string, AssociationValueJson> where TValueCache : AssociationValueCache
{
    public required TValueCache Cache { protected get; init; }

    /// <summary>
    /// The values come from enumerating the cache itself, and each one is keyed by its from id
    /// alone.
    /// </summary>
    protected override string GetId(AssociationValueJson Input) => Input.FromObjectId;

    protected override IAsyncEnumerable<AssociationValueJson> GetValuesAsync() => Cache;
}

public class AssociationValueCache_ByFromId_ByDefinitionId<TValueCache> : AsyncLookup<(string FromId, string DefinitionId), AssociationValueJson> where TValueCache : AssociationValueCache
{
    public required TValueCache Cache { protected get; init; }

    protected override (string FromId, string DefinitionId) GetId(AssociationValueJson Input) =>
        (Input.FromObjectId, Input.AssociationDefinition?.Id);

    protected override IAsyncEnumerable<AssociationValueJson> GetValuesAsync() => Cache;
}
