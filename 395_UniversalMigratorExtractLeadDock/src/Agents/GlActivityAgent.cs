using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

/// <summary>
/// Turns each marketing expense into a ledger line under the category of its marketing source (the
/// categories come from <see cref="MarketingSourcePresetAgent"/>).
/// </summary>
/// <remarks>
/// Written for the engine, which names this agent; no file of the tree holds it.
/// </remarks>
internal class GlActivityAgent : Agent<ExpenseJson, Include_Any>
{
	public required Include_GlActivity Include_GlActivity { protected get; init; }
	public required ExpenseApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		if (IsEnabled(Include_GlActivity))
		{
			yield return new Frame<GlActivityPacket>
			{
				Original =
				{
					Id = GetExpenseId(Input.Id),
					Subject = new[] { Input.ExpenseDescription, Input.Vendor }.WhereIsNotBlank().Coalesce() ?? "",
					Amount = Input.Amount,
					Date = Input.ExpenseDate,
					GlCategory = { Id = GetMarketingSourceId(Input.MarketingSourceId) },
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<ExpenseJson> GetItemsAsync(CancellationToken Token) => Cache;
}
