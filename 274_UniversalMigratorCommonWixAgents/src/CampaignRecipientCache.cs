/*
 * Caches campaign recipients keyed by campaign and contact, gathering them from one list query per
 * campaign and activity.
 */
namespace UniversalMigrator.Common.Wix.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;

public class CampaignRecipientCache : ApiCache<(string CampaignId, string ContactId), CampaignRecipientJson>
{
	public required CampaignCache Cache { protected get; init; }

	/// <summary>
	/// With 2 campaigns and 3 activities this starts 6 list queries, whose results are merged under
	/// the AgentConcurrency.WebRequests limit.
	/// </summary>
	protected override IAsyncEnumerable<CampaignRecipientJson> GetValuesAsync(ApiClient ApiClient) =>
		Cache.SafeValues.SelectMany(x => CampaignRecipientActivities.All, (x, y) => new { x, y })
		.Select(x => new { x, Query = ApiClient.CampaignRecipients(x.x.CampaignId, x.y).ListAsync() })
		.Select(x => x.Query)
		.MergeAsync(() => AgentConcurrency.WebRequests);

	protected override (string CampaignId, string ContactId) GetId(CampaignRecipientJson Input) =>
		(Input.CampaignId, Input.ContactId);
}
