/*
 * Turns each fixed fee category into at most one fee activity template packet, yielded only while
 * the fee activity template include is enabled. Items come from the fixed fee category cache when
 * that synchronizer has an API client, and otherwise from the base agent's source.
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

internal class FeeActivityTemplateAgent : Agent<FixedFeeCategoryJson, Include_Any>
{
	public required Include_FeeActivityTemplate Include_FeeActivityTemplate { protected get; init; }

	public required FixedFeeCategorySynchronizer FixedFeeCategories { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(FixedFeeCategoryJson Input, QueryExtractorInputContext InputContext, CachedApiClient? ApiClient)
	{
		var id = FixedFeeCategoryId(Input.Id);

		if(Include_FeeActivityTemplate.IsEnabled())
		{
			var frame = new Frame<FeeActivityTemplatePacket>();
			frame.Original.Id = id;
			// A missing name or description becomes UntrimmedTextPromoter.Empty and a missing
			// amount becomes 0, so these packet fields are never left null.
			frame.Original.Subject = Input.Name ?? UntrimmedTextPromoter.Empty;
			frame.Original.Description = Input.Description ?? UntrimmedTextPromoter.Empty;
			frame.Original.Total.Override = Input.Amount ?? 0;
			frame.Original.Created.At = Input.Created_At;
			frame.Original.Updated.At = Input.Updated_At;
			frame.Source.Content = Serialize(Input);

			yield return frame.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<FixedFeeCategoryJson> GetItemsAsync(CancellationToken Token)
	{
		var result = base.GetItemsAsync(Token);

		// When an API client is present, the cached sequence replaces the base sequence rather
		// than adding to it.
		if(FixedFeeCategories.ApiClient is { } api)
			result = api.FixedFeeCategories.Cache.WhereEnumerableAsync();

		return result;
	}
}
