/*
 * Turns source expense categories into expense activity template packets. Items come from the
 * expense category synchronizer's cache when it is available, and otherwise from the base query.
 * Each item that passes the include check yields one created frame, which carries the item's
 * timestamps and its serialized JSON.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

class ExpenseActivityTemplateAgent : Agent<ExpenseCategoryJson, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
	public required ExpenseCategorySynchronizer ExpenseCategories { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync
	(ExpenseCategoryJson Input, QueryExtractorInputContext InputContext,
	 CachedApiClient ApiClient)
	{
		var Id = ExpenseCategoryId(Input.Id);

		// When this check fails, the category yields nothing.
		if (Include_ExpenseActivityTemplate.IsEnabled(false))
		{
			// Hard_Cost and Soft_Cost map to their matching kinds, and every other entry type
			// becomes Default. A null Rate below becomes the default value.
			var Kind = Input.Entry_Type switch
			{
				ExpenseCategoryJsonType.Hard_Cost    => ExpenseActivityPacketKind.HardCost,
				ExpenseCategoryJsonType.Soft_Cost    => ExpenseActivityPacketKind.SoftCost,
				_ => ExpenseActivityPacketKind.Default,
			};

			var apk = new Frame<ExpenseActivityTemplatePacket>
			{
				Original = { Id = Id, Kind = Kind, Subject = Input.Name ?? TODO.ANSWER, Unit = { Rate = Input.Rate ?? default, }, }
			}.WithMeta(Input);

			apk.Source.Content = Serialize(Input);

			yield return apk.Create();
		}
	}

	/// <summary>
	/// If the synchronizer or its ApiClient is null, the null-conditional chain falls back to the
	/// base query. The cache path does not use Token.
	/// </summary>
	protected override IAsyncEnumerable<ExpenseCategoryJson> GetItemsAsync(CancellationToken Token)
		=> ExpenseCategories?.ApiClient?.ExpenseCategories.Cache.WhereEnumerableAsync() ?? base.GetItemsAsync(Token);
}
