/*
 * Builds a cache of full invoices keyed by long, fetching each invoice by an id taken from
 * InvoiceIdApiCache, so that id cache supplies the input list for this one.
 */
using Framework;
using Framework.Connectivity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class InvoiceApiCache
        : ApiCache<
            long
            , Connectivity.ZolaSuite.InvoiceJson
        >
    {
        public required InvoiceIdApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<Connectivity.ZolaSuite.InvoiceJson> GetValuesAsync(ApiClient ApiClient)
        {
            // Requests run concurrently up to AgentConcurrency.WebRequests, and ids whose fetch
            // returns null are dropped rather than yielded.
            await foreach (var Each in Cache.SafeValues
                .ToAsyncEnumerable()
                .ConvertAsync(x => ApiClient.Invoice.GetAsync(x), () => AgentConcurrency.WebRequests)
                .WhereIsNotNull()
                )
            {
                yield return Each;
            }
        }
    }
}
