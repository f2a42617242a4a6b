/*
 * Loads document comments by passing the base EndpointSynchronizer a selector for the
 * DocumentComments endpoint, with long keys and no filters.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class DocumentCommentSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, DocumentCommentJson, DocumentCommentStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.DocumentComments);
}
