/*
 * Undoes a migrated GL activity by deleting the bank transaction with that Id after
 * RequireSessionProvider; the response is ignored directly, without AsJsonOrExceptionAsync.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

class GlActivityBotClickerAgent : Agent<GlActivityPacket, long, Include_GlActivity>
{
    protected override async Task DeleteItemAsync(Frame<GlActivityPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        RequireSessionProvider();

        (await ApiClient.BankTransactions.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync()).Ignore();
    }
}
