/*
 * Caches the Matter table's Status picklist and exposes the Open, Closed and Pending items. They
 * are resolved from ById after the base initialization has been awaited.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class MatterStatusPicklistCache : PicklistItemApiCache
{
    public PicklistItemJson Item_Open { get; private set; }
    public PicklistItemJson Item_Closed { get; private set; }
    public PicklistItemJson Item_Pending { get; private set; }

    public MatterStatusPicklistCache() : base(EndpointTables.Matter, EndpointTablePicklists.Matter_Status)
    {
    }

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        // The setters are private, so this method is the only place these properties are assigned.
        // Each one reflects the lookup made during the latest initialization.
        this.Item_Open = this.ById.TryGetValue(Matter_StatusValues.Open);
        this.Item_Closed = this.ById.TryGetValue(Matter_StatusValues.Closed);
        this.Item_Pending = this.ById.TryGetValue(Matter_StatusValues.Pending);
    }
}
