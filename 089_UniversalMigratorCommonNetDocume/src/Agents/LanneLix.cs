/*
 * Streams results from a document-management API client through a chain of asynchronous query
 * layers. ApiQuery picks the default client, CabinetQuery also needs a resolved cabinet with a
 * non-blank id, and the attribute option queries stream the picklist options of one cabinet
 * attribute. Each layer checks its inputs and passes them to an abstract overload, or returns an
 * empty sequence when an input is missing. The four concrete option queries differ only in which
 * cached attribute definition they supply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.NetDocuments;
using ApiClient = UniversalMigrator.Connectivity.NetDocuments.ApiClient;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract class ApiQuery<TJson>
    : AsyncQuery<TJson>
{
    /// <summary>
    /// Must be set at initialization, and only DefaultClient is read from it; a default that is
    /// null or not an ApiClient makes the query yield nothing.
    /// </summary>
    public required ApiClientInfoResults ApiClients
    { protected get; init; }

    protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

        // The type pattern checks for null and narrows to the aliased ApiClient in one step.
        if (ApiClients.DefaultClient is ApiClient ApiClient)
        {
            Result = GetValuesAsync
                     (ApiClient
                      , Token);
        }

        return Result;
    }

    /// <summary>
    /// Subclasses get a client that has already been checked, so they need no null handling of
    /// their own.
    /// </summary>
    protected abstract IAsyncEnumerable<TJson> GetValuesAsync
    (ApiClient ApiClient
     , CancellationToken Token);
}

public abstract class CabinetQuery<TJson>
    : ApiQuery<TJson>
{
    public required ScopeResolverAgentResults ResolvedCabinet
    { protected get; init; }

    protected override IAsyncEnumerable<TJson> GetValuesAsync
    (ApiClient ApiClient
     , CancellationToken Token)
    {
        IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

        // Continues only when the resolved cabinet exists and its Id is non-null and not blank; in
        // any other case the empty sequence is returned.
        if (ResolvedCabinet.Value is { Id: var CabinetId
                and not null } Cabinet
            && CabinetId.IsNotBlank())
        {
            Result = GetValuesAsync
                     (ApiClient
                      , CabinetId
                      , Cabinet
                      , Token);
        }

        return Result;
    }

    protected abstract IAsyncEnumerable<TJson> GetValuesAsync
    (ApiClient ApiClient
     , string CabinetId
     , CabinetJson Cabinet
     , CancellationToken Token);
}

public class Category1AttributeOptionApiQuery
    : AttributeOptionApiQuery
{
    /// <summary>
    /// The cache's Value is the attribute whose picklist is listed; a null Value produces no
    /// options.
    /// </summary>
    public required Category1AttributeApiCache Attribute
    { protected get; init; }

    protected override CabinetAttributeDefinitionJson?
        GetAttribute()
    {
        CabinetAttributeDefinitionJson? Result = Attribute.Value;

        return Result;
    }
}

public class Category2AttributeOptionApiQuery
    : AttributeOptionApiQuery
{
    public required Category2AttributeApiCache Attribute
    { protected get; init; }

    protected override CabinetAttributeDefinitionJson?
        GetAttribute()
    {
        CabinetAttributeDefinitionJson? Result = Attribute.Value;

        return Result;
    }
}

public class ContactAttributeOptionApiQuery
    : AttributeOptionApiQuery
{
    public required ContactAttributeApiCache Attribute
    { protected get; init; }

    protected override CabinetAttributeDefinitionJson?
        GetAttribute()
    {
        CabinetAttributeDefinitionJson? Result = Attribute.Value;

        return Result;
    }
}

public class MatterAttributeOptionApiQuery
    : AttributeOptionApiQuery
{
    public required MatterAttributeApiCache Attribute
    { protected get; init; }

    protected override CabinetAttributeDefinitionJson?
        GetAttribute()
    {
        CabinetAttributeDefinitionJson? Result = Attribute.Value;

        return Result;
    }
}

public abstract class AttributeOptionApiQuery
    : ApiQuery<AttributeOptionJson>
{
    /// <summary>
    /// Supplies the RepositoryId for the picklist lookup; when the resolved value is null, a null
    /// id is passed.
    /// </summary>
    public required ScopeResolverAgentResults ResolvedCabinet
    { protected get; init; }

    protected abstract CabinetAttributeDefinitionJson?
        GetAttribute();

    protected override async IAsyncEnumerable<AttributeOptionJson>
        GetValuesAsync
    (ApiClient ApiClient
     , CancellationToken Token)
    {
        // The attribute and the picklist query returned by TryGetQuery must both be non-null, or
        // the method ends without yielding anything.
        if (GetAttribute() is var
            Attribute
            && Attribute is not null
            && ApiClient.AttributePicklist.TryGetQuery
            (ResolvedCabinet.Value?.RepositoryId
             , Attribute) is var PicklistQuery
            && PicklistQuery is not null)
        {
            //  NOTE:: IT IS CORRECT TO AWAIT HERE
            var Picklist = PicklistQuery.WithGracefulCancellation(Token)
                                   .DefaultAwait();

            // Re-yields each option as it arrives, so callers receive options while the picklist
            // is still being enumerated.
            await foreach (var AttributeOption in Picklist)
            {
                yield return AttributeOption;
            }
        }
    }
}
