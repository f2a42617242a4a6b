/*
 * Turns each cached activity template record into at most one packet: a time template when the
 * record is timed, otherwise a fee template, each only if its include switch is enabled. Status,
 * id, reference, subject and the serialized source are computed once per record and copied into
 * whichever packet is built, so a record whose branch is disabled yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class ActivityTemplateAgent
	: Agent<ActivityTemplateJson, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate
	{
		protected get;
		init;
	}

	public required Include_FeeActivityTemplate Include_FeeActivityTemplate
	{
		protected get;
		init;
	}

	public required ActivityTemplateQuery Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ActivityTemplateJson Input,
		QueryExtractorInputContext InputContext)
	{
		string id = Input.Id.Coalesce ();
		// A missing Timed flag counts as false, which sends the record to the fee branch.
		bool time = Input.Timed ?? false;
		// A missing Deleted flag is treated as not deleted, giving Active.
		PacketStatus status = (Input.Deleted ?? false) is true ? PacketStatus.Deleted : PacketStatus.Active;
		string reference = Input.NameFileAs.Coalesce ();
		string category = Input.BillingDescription.Coalesce ();
		decimal? rate = Input.AmountRate;
		string content = Serialize(Input);

		if (Include_TimeActivityTemplate.IsEnabled () && time)
		{
			Frame<TimeActivityTemplatePacket> time_activity_template = new();
			time_activity_template.Original.Status = status;
			time_activity_template.Original.Id = id;
			time_activity_template.Original.ReferenceCode = reference;
			time_activity_template.Original.Subject = category;
			time_activity_template.Original.HourlyRate = rate;
			time_activity_template.Source.Content = content;
			yield return time_activity_template.Create();
		}

		if (Include_FeeActivityTemplate.IsEnabled () && !time)
		{
			Frame<FeeActivityTemplatePacket> fee_activity_template = new();
			fee_activity_template.Original.Status = status;
			fee_activity_template.Original.Id = id;
			fee_activity_template.Original.ReferenceCode = reference;
			fee_activity_template.Original.Subject = category;
			// Unlike the time branch, which keeps a null rate as null, a missing rate here becomes
			// a zero total override.
			fee_activity_template.Original.Total.Override = rate ?? 0m;
			fee_activity_template.Source.Content = content;
			yield return fee_activity_template.Create();
		}
	}

	/// <summary>
	/// Records are enumerated directly from the injected query.
	/// </summary>
	protected override IAsyncEnumerable<ActivityTemplateJson> GetItemsAsync(
		CancellationToken Token) =>
		Cache;
}
