/*
 * Loads document templates by passing the base EndpointSynchronizer a selector for the
 * DocumentTemplates endpoint, with long keys and no request filters given.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Json.Responses;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class DocumentTemplateSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, DocumentTemplateJson, DocumentTemplateStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.DocumentTemplates);
}
