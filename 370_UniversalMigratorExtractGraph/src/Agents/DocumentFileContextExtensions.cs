/*
 * Helpers for agent contexts: GetApiClient picks one of the context's ApiClients at random on each
 * call, so repeated calls may go through different clients.
 */
using System;

namespace UniversalMigrator.Extract.Graph.Agents;

static class DocumentFileContextExtensions
{
    public static Connectivity.Graph.ApiClient GetApiClient(this AgentContext This)
        => Random.Shared.GetItem(This.ApiClients);

    public static Connectivity.Graph.ApiClient GetApiClient(this DocumentFileContext This)
        => Random.Shared.GetItem(This.ApiClients);

    public static DocumentFileContext WithError(this DocumentFileContext This, Exception? Error)
    {
        DocumentFileContext Context = null!;

        // A non-null error yields a copy whose Content is the exception, with every other field
        // kept from This.
        if (Error is not null)
        {
            Context = This with
            {
                Content = Error,
            };
        }
        
        return Context;
    }
}
