/*
 * Caches the Intake table's Status picklist and exposes the Open, Retained and Canceled items.
 * They are resolved from ById by their status values once the awaited base initialization has
 * finished.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class IntakeStatusPicklistCache : PicklistItemApiCache
{
    public PicklistItemJson Item_Open { get; private set; }
    public PicklistItemJson Item_Retained { get; private set; }
    public PicklistItemJson Item_Canceled { get; private set; }

    public IntakeStatusPicklistCache() : base(EndpointTables.Intake, EndpointTablePicklists.Intake_Status)
    {
    }

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        // Keys come from Intake_StatusValues, not from the EndpointTablePicklistItems ids that the
        // email caches use.
        this.Item_Open = this.ById.TryGetValue(Intake_StatusValues.Open);
        this.Item_Retained = this.ById.TryGetValue(Intake_StatusValues.Retained);
        this.Item_Canceled = this.ById.TryGetValue(Intake_StatusValues.Canceled);
    }
}
