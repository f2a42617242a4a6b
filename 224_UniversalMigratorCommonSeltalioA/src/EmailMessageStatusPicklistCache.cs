/*
 * Caches the Status picklist of the EmailMessage endpoint table and exposes six fixed status items
 * as properties. The constructor binds the base cache to that table and picklist. The overridden
 * initialization first awaits the base, then fills each property by looking up a fixed item id in
 * ById. Until initialization has run, the properties keep their default values.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class EmailMessageStatusPicklistCache : PicklistItemApiCache
{
    public PicklistItemJson Item_New { get; private set; }
    public PicklistItemJson Item_Read { get; private set; }
    public PicklistItemJson Item_Replied { get; private set; }
    public PicklistItemJson Item_Sent { get; private set; }
    public PicklistItemJson Item_Forwarded { get; private set; }
    public PicklistItemJson Item_Draft { get; private set; }

    public EmailMessageStatusPicklistCache() : base(EndpointTables.EmailMessage, EndpointTablePicklists.EmailMessage_Status)
    {
    }

    protected override async Task InitializeAsync()
    {
        // Awaited first so that ById is read only after the base initialization has completed.
        await base.InitializeAsync();
        this.Item_New = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_New);
        this.Item_Read = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Read);
        this.Item_Replied = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Replied);
        this.Item_Sent = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Sent);
        this.Item_Forwarded = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Forwarded);
        this.Item_Draft = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Draft);
    }
}
