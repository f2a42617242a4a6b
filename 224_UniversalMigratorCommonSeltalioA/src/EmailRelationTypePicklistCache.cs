/*
 * Caches the Type picklist of the EmailMessageRelation endpoint table and exposes five address
 * items as properties. InitializeAsync awaits the base initialization, then fills each property
 * from ById using a fixed item id from EndpointTablePicklistItems. Before that, the properties
 * keep their default values.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class EmailRelationTypePicklistCache : PicklistItemApiCache
{
    public EmailRelationTypePicklistCache() : base(EndpointTables.EmailMessageRelation, EndpointTablePicklists.EmailMessageRelation_Type)
    {
    }

    public PicklistItemJson Item_ToAddress { get; private set; }
    public PicklistItemJson Item_CcAddress { get; private set; }
    public PicklistItemJson Item_BccAddress { get; private set; }
    public PicklistItemJson Item_FromAddress { get; private set; }
    public PicklistItemJson Item_OtherAddress { get; private set; }

    protected override async Task InitializeAsync()
    {
        // The base step must finish before ById is read. Each of the five lookups after it stands
        // on its own, and none depends on another.
        await base.InitializeAsync();
        this.Item_ToAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_ToAddress);
        this.Item_CcAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_CcAddress);
        this.Item_BccAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_BccAddress);
        this.Item_FromAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_FromAddress);
        this.Item_OtherAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_OtherAddress);
    }
}
