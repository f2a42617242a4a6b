/*
 * Caches the Status picklist of the ExpenseActivity table and exposes the Paid and Unpaid items.
 * After the base initialization is awaited, both items are resolved from ById by their status
 * values.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class ExpenseActivityStatusPicklistCache : PicklistItemApiCache
{
    public ExpenseActivityStatusPicklistCache() : base(EndpointTables.ExpenseActivity, EndpointTablePicklists.ExpenseActivity_Status)
    {
    }

    public PicklistItemJson Item_Paid { get; private set; }
    public PicklistItemJson Item_Unpaid { get; private set; }

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        // Unlike the other caches, these lookups pass default as an explicit second argument to
        // TryGetValue.
        this.Item_Paid = this.ById.TryGetValue(ExpenseActivity_StatusValues.Paid, default);
        this.Item_Unpaid = this.ById.TryGetValue(ExpenseActivity_StatusValues.Unpaid, default);
    }
}
