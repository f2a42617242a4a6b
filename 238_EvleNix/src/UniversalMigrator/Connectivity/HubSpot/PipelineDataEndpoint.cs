/*
 * Lists pipelines for one object type, and all three overloads end in the typed one. The general
 * filter overload passes only a TypeFilterRequestJson onward. The string overload wraps the type
 * in such a filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Connectivity.HubSpot;

public class PipelineDataEndpoint : Endpoint<PipelineJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri("crm/v3/pipelines");

	public override IAsyncEnumerable<PipelineJson> ListAsync(FilterRequestJson Filter, CancellationToken Token = default)
    {
        if (Filter is TypeFilterRequestJson filter)
        {
            return ListAsync(filter, Token);
        }
        else
        {
            // Any other filter kind gives an empty sequence rather than an error.
            return AsyncEnumerable.Empty<PipelineJson>();
        }
    }

    public IAsyncEnumerable<PipelineJson> ListAsync(string? Type, CancellationToken Token) =>
        ListAsync(new TypeFilterRequestJson()
        {
            Type = Type,
        },
        Token);

    public async IAsyncEnumerable<PipelineJson> ListAsync(TypeFilterRequestJson Filter, [EnumeratorCancellation] CancellationToken Token)
    {
        // A blank Type yields nothing and sends no request.
        if (Filter.Type.IsNotBlank())
        {
            // The type becomes an extra path segment; for example, deals appends /deals to the
            // pipelines address.
            await foreach (var item in ListInternalAsync<PipelineJson>(Filter, () => new UriBuilder($"{GetUri()}/{Filter.Type}"), Token).DefaultAwait())
            {
                yield return item;
            }
        }
    }
}
