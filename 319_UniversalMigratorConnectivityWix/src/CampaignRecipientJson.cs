/*
 * Records one contact's latest activity on one campaign. It also lists five activity values, from
 * NotSent to Bounced, in a fixed order.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.Wix;

public static class CampaignRecipientActivities
{
    public static ImmutableArray<CampaignRecipientActivity> All { get; } =
        ImmutableCollectionsMarshal.AsImmutableArray(
        [
            CampaignRecipientActivity.NotSent,
            CampaignRecipientActivity.Delivered,
            CampaignRecipientActivity.Opened,
            CampaignRecipientActivity.Clicked,
            CampaignRecipientActivity.Bounced,
        ]);
}

public record CampaignRecipientJson : DisplayRecord
{
    public string ContactId { get; init; }
    public string CampaignId { get; init; }
    public CampaignRecipientActivity Activity { get; init; }
    public DateTimeOffset? LastActivityDate { get; init; }
}
