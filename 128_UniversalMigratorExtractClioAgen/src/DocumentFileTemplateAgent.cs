/*
 * Extracts document templates from the Clio API as agent work items. GetItemsAsync takes every
 * template held in the cache of the template synchronizer's API client, and ConvertItemAsync is
 * then called for each one with a cached client and downloads that template's file by id. When the
 * synchronizer has no client, no items are produced.
 */
using System.Collections.Immutable;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class DocumentFileTemplateAgent :
    Agent<DocumentTemplateJson, Include_Any>
{
    public required DocumentTemplateSynchronizer Templates { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

    /// <summary>
    /// Caps how many templates are converted at once at the shared web-request concurrency limit,
    /// since each conversion makes a download request.
    /// </summary>
    protected override Int32? Maximum_Concurrent_Items()
        => AgentConcurrency.WebRequests;

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(
        DocumentTemplateJson Input,
        QueryExtractorInputContext InputContext,
        CachedApiClient ApiClient)
    {
        TemporaryFile temporary_file = await ApiClient
            .DocumentTemplates
            .DownloadItem
            .WithId(Input.Id)
            .AsTempoaryFileAsync();

        yield break;
    }

    protected override async IAsyncEnumerable<DocumentTemplateJson> GetItemsAsync(
        CancellationToken Token)
    {
        // A null client means the synchronizer has nothing to offer, so the sequence ends empty
        // instead of failing.
        CachedApiClient? api_client = Templates.ApiClient;

        if (api_client is not null)
        {
            ImmutableDictionary<Int64, DocumentTemplateJson> json_entities = await api_client
                .DocumentTemplates
                .Cache
                .WhereJsonAsync();

            foreach (DocumentTemplateJson json_entity in json_entities.Values)
            {
                yield return json_entity;
            }
        }
    }
}
