/*
 * Base for per-entity synchronizers: a subclass's InitializeAsync passes a selector that picks one
 * endpoint from the default API client. The chosen endpoint is kept in Endpoint, then either a
 * full add-and-update synchronization or one email search per parameter runs. HandleException logs
 * failures and swallows them, except JSON errors in the first overload, which are rethrown.
 * Endpoint stays null when there is no default client or the selector returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using CYNOVIA.Clio.Authentication;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using Framework;

namespace UniversalMigrator.Common.Clio.Agents
{
    public abstract class EndpointSynchronizer<TKey, TJson, TStorage> : AsyncInitializer
        where TJson : JsonBase<TKey, TJson>
        where TStorage : StorageBase<TKey, TJson>, new()
    {
        public CachedApiClient? ApiClient { get; }
        public CachedEndpoint<TKey, TJson, TStorage>? Endpoint { get; private set; }
        protected ILogger Logger { get; }

        protected EndpointSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
        {
            this.Logger = Logger;
            // May be null; both InitializeAsync overloads then do nothing.
            ApiClient = ApiClientResults.DefaultClient;
        }

        protected async Task InitializeAsync(Func<CachedApiClient, CachedEndpoint<TKey, TJson, TStorage>> GetEndpoint)
        {
            if (ApiClient is { } Client)
            {
                if (GetEndpoint(Client) is { } Entity)
                {
                    try
                    {
                        // Set before awaiting so Endpoint is available even when the
                        // synchronization throws.
                        Endpoint = Entity;

                        await Entity.Synchronize.SynchronizeAsync(SynchronizationScope.AddUpdate).DefaultAwait();
                    }
                    catch (JsonException Ex)
                    {
                        Ex.Ignore();

                        // JSON errors propagate to the caller instead of going to HandleException.
                        throw;
                    }
                    catch (Exception Ex)
                    {
                        HandleException(Ex);
                    }
                }
            }
        }

        protected async Task InitializeAsync(Func<CachedApiClient, CachedEndpoint<TKey, TJson, TStorage>> GetEndpoint, IEnumerable<object> SearchParameters)
        {
            if (ApiClient is { } Client)
            {
                if (GetEndpoint(Client) is { } Entity)
                {
                    try
                    {
                        Endpoint = Entity;

                        foreach (var SearchParameter in SearchParameters)
                        {
                            // CountAsync forces every page of the search to be fetched; the count
                            // itself is discarded. An empty SearchParameters sets Endpoint but
                            // fetches nothing.
                            await Entity.AdaptiveSearch.AsPages(SearchParameter, AdaptiveSearchMode.Email).CountAsync();
                        }
                    }
                    catch (Exception Ex)
                    {
                        HandleException(Ex);
                    }
                }
            }
        }

        private void HandleException(Exception Ex)
        {
            // Access-denied, forbidden and HTTP 401 failures become two warnings and a return; for
            // example a 401 InvalidStatusCodeException warns, while a 500 one falls through to
            // Logger.Error.
            if (Ex is (AccessDeniedException or ForbiddenException) or InvalidStatusCodeException { StatusCode: HttpStatusCode.Unauthorized })
            {
                Logger.Warning($"{typeof(TJson).GetFriendlyName()} synchronization was unauthorized | It is possible the team member is inactive.");
                Logger.Warning($"| {Ex.Message}");

                return;
            }

            Logger.Error(Ex);
        }
    }
}
