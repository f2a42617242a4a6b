/*
 * Lists the recipients of one campaign that reached one delivery activity, such as opened or
 * bounced, by following cursor pages from a URI built from the campaign id and an activity path
 * segment. Each page is post-processed so every recipient record carries the campaign id and
 * activity it was fetched for.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Wix;

public class CampaignRecipientEndpoint : Endpoint<CampaignRecipientJson>
{
    public required string CampaignId { get; init; }
    public required CampaignRecipientActivity Activity { get; init; }

    /// <summary>
    /// Maps the activity to its path segment; values outside the five named cases fall back to the
    /// unknown segment.
    /// </summary>
    protected static string GetActivityId(CampaignRecipientActivity Input) => Input switch
    {
        CampaignRecipientActivity.NotSent => "campaignRecipients_notSent",
        CampaignRecipientActivity.Delivered => "campaignRecipients_delivered",
        CampaignRecipientActivity.Opened => "campaignRecipients_opened",
        CampaignRecipientActivity.Clicked => "campaignRecipients_clicked",
        CampaignRecipientActivity.Bounced => "campaignRecipients_bounced",
        _ => "campaignRecipients_unknown",
    };
    
    protected override IAsyncEnumerable<CampaignRecipientJson> ListAsyncInternal(CancellationToken Token)
    {
        var activity = GetActivityId(Activity);
        var endpoint = AbsoluteUri($"/_api/email-campaigns/v1/campaigns/{CampaignId}/{activity}");
        return GetCursorPagesAsync(endpoint, Token).AsItems(Token);
    }

    protected override async Task<GetCursorResponse<string, CampaignRecipientJson>> GetPageAsync(string Uri,
        string Cursor, long Take, CancellationToken Token)
    {
        var ret = await base.GetPageAsync(Uri, Cursor, Take, Token).DefaultAwait();
        // A null Values list becomes an empty array, so stamping an empty page yields an empty
        // page rather than failing.
        return ret with
        {
            Values = ret.Values.EmptyIfNull().Select(x => x with
            {
                CampaignId = CampaignId,
                Activity = Activity
            }).ToImmutableArray()
        };
    }

    protected override long GetPageSize() => PageSize_Small;
}
