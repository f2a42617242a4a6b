/*
 * Loads expense categories by giving the base EndpointSynchronizer a selector for the
 * ExpenseCategories endpoint, with long keys and no request filters.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Json.Responses;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class ExpenseCategorySynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, ExpenseCategoryJson, ExpenseCategoryStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.ExpenseCategories);
}
