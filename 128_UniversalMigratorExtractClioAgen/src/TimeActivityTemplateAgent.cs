/*
 * Maps each activity description to a template packet chosen by its rate type. User and Custom
 * rates give a time activity template, and FlatRate gives a fee activity template, each gated by
 * its own include switch. Any other case, such as a null rate or a disabled switch, yields
 * nothing. Items come from the activity description cache when its synchronizer has an API client,
 * and otherwise from the base source.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class TimeActivityTemplateAgent : Agent<ActivityDescriptionJson, Include_Any>
{
	public required ActivityDescriptionSynchronizer ActivityDescriptions { protected get; init; }

	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
	public required Include_FeeActivityTemplate Include_FeeActivityTemplate { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityDescriptionJson Input, QueryExtractorInputContext InputContext, CachedApiClient? ApiClient)
	{
		var id = ActivityDescriptionId(Input.Id);
		var name = Input.Name ?? UntrimmedTextPromoter.Empty;

		var source = Serialize(Input);
		// The rate amount is the hourly rate for Custom rates and the fixed total for FlatRate. It
		// is null when Rate is null.
		var hourlyRate = Input.Rate?.Amount;

		// User rates set no hourly rate on the packet. If the time include is disabled, the later
		// branches cannot match either, because they test other rate types.
		if(Input.Rate is { Type: ActivityDescriptionRateType.User } && Include_TimeActivityTemplate.IsEnabled())
		{
			var frame = new Frame<TimeActivityTemplatePacket>();
			frame.Original.Id = id;
			frame.Original.Subject = name;
			frame.Source.Content = source;

			yield return frame
				.WithMeta(Input)
				.Create();
		}
		else if(Input.Rate is { Type: ActivityDescriptionRateType.Custom } && Include_TimeActivityTemplate.IsEnabled())
		{
			var frame = new Frame<TimeActivityTemplatePacket>();
			frame.Original.Id = id;
			frame.Original.Subject = name;
			// Only the Custom branch copies the hourly rate, which stays null if the rate has no
			// amount.
			frame.Original.HourlyRate = hourlyRate;
			frame.Source.Content = source;

			yield return frame
				.WithMeta(Input)
				.Create();
		}
		else if(Input.Rate is { Type: ActivityDescriptionRateType.FlatRate } && Include_FeeActivityTemplate.IsEnabled())
		{
			var frame = new Frame<FeeActivityTemplatePacket>();
			frame.Original.Id = id;
			frame.Original.Subject = name;
			// A missing amount becomes 0. For example, a FlatRate with a null Amount gives
			// Total.Override 0.
			frame.Original.Total.Override = hourlyRate.GetValueOrDefault();
			frame.Source.Content = source;

			yield return frame
				.WithMeta(Input)
				.Create();
		}
	}

	protected override IAsyncEnumerable<ActivityDescriptionJson> GetItemsAsync(CancellationToken Token)
	{
		var result = base.GetItemsAsync(Token);

		// When an API client is present, the cached sequence replaces the base sequence.
		if(ActivityDescriptions.ApiClient is { } api)
			result = api.ActivityDescriptions.Cache.WhereEnumerableAsync();

		return result;
	}
}
