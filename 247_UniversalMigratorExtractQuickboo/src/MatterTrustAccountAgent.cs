/*
 * Emits one GL activity packet for each included cached customer whose balance is below zero. The
 * sign is flipped, so a balance of -250 is recorded as 250. Each packet is parented to the matter
 * packet that has the customer's id.
 */
using Intuit.Ipp.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Quickbooks.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal class MatterTrustAccountAgent : Agent<Customer, Include_MatterTrustAccountBalance>
{
    public required CustomerApiClientCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Customer Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return new Frame<GlActivityPacket>()
        {
            Original =
            {
                Id     = Input.Id ?? "",
                Amount = (0 - Input.Balance),
                Parent = PolymorphicIds.From(Input.Id ?? "", MigrationDbContextTables.MatterPacket),
            },
        }.WithMeta(Input).Create();
    }

    protected override IAsyncEnumerable<Customer> GetItemsAsync(CancellationToken Token)
    {
        // Customers with a zero or positive balance are skipped entirely, so every emitted Amount
        // is positive.
        return Cache.SafeValues
            .Where(x => IsIncluded(x))
            .Where(x => x.Balance < 0)
            .ToAsyncEnumerable();
    }
}
