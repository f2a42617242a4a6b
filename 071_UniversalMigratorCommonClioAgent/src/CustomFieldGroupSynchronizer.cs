/*
 * Loads custom field groups by selecting the CustomFieldDefinitionSets endpoint for the base
 * EndpointSynchronizer, with long keys and no filters given.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class CustomFieldGroupSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, CustomFieldGroupJson, CustomFieldGroupStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.CustomFieldDefinitionSets);
}
