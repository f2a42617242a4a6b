/*
 * Turns a LegalServer endpoint into an async stream of records. Only paged endpoints are
 * supported.
 */
namespace UniversalMigrator.Common.LegalServer;

using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;

public static class EndpointExtensions
{
    public static IAsyncEnumerable<TJson> EnumerateAsync<TJson>(this Endpoint<TJson> This, CancellationToken Token = default)
    {
        if (This is PageEndpoint<TJson> Page)
        {
            // The record "with" makes a copy of the paged query with its thread count set to the
            // shared web-request concurrency limit.
            return Page.GetQueryAsync() with
            {
                Threads = AgentConcurrency.WebRequests
            };
        }
        else
        {
            // Any endpoint that is not paged throws when this method is called.
            throw new OperationNotImplementedForTypeException<TJson>();
        }
    }
}
