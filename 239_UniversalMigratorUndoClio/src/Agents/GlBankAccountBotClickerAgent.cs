/*
 * Undoes a migrated GL bank account by deleting the bank account with that Id after
 * RequireSessionProvider, ignoring the response without passing it through AsJsonOrExceptionAsync.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

class GlBankAccountBotClickerAgent : Agent<GlBankAccountPacket, long, Include_GlBankAccount>
{
    protected override async Task DeleteItemAsync(Frame<GlBankAccountPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        RequireSessionProvider();

        (await ApiClient.BankAccounts.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync()).Ignore();
    }
}
