/*
 * Loads text snippets by passing the base EndpointSynchronizer a selector for the TextSnippets
 * endpoint, with long keys and no filters.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class TextSnippetSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, TextSnippetJson, TextSnippetStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.TextSnippets);
}
