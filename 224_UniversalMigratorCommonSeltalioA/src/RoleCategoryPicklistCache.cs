/*
 * Caches the Role table's Category picklist and exposes the Client and Other items. They are
 * resolved from ById after the base initialization has been awaited.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class RoleCategoryPicklistCache : PicklistItemApiCache
{
    public PicklistItemJson Item_Client { get; private set; }
    public PicklistItemJson Item_Other { get; private set; }

    public RoleCategoryPicklistCache() : base(EndpointTables.Role, EndpointTablePicklists.Role_Category)
    {
    }

    protected override async Task InitializeAsync()
    {
        // Items are looked up only after the base step completes. Code that reads Item_Client or
        // Item_Other earlier sees their default values.
        await base.InitializeAsync();
        this.Item_Client = this.ById.TryGetValue(Role_CategoryValues.Client);
        this.Item_Other = this.ById.TryGetValue(Role_CategoryValues.Other);
    }
}
