/*
 * Loads fixed fee categories by passing the base EndpointSynchronizer a selector for the
 * FixedFeeCategories endpoint, with long keys and no request filters.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class FixedFeeCategorySynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, FixedFeeCategoryJson, FixedFeeCategoryStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.FixedFeeCategories);
}
