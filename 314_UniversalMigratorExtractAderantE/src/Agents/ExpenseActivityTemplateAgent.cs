/*
 * Emits one template packet per cached expense activity template, and only while the template
 * include is enabled; otherwise each item yields nothing. The packet carries reference code,
 * description, unit name and update time.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ExpenseActivityTemplateAgent: Agent<ExpenseActivityTemplate, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
	
	public required ExpenseActivityTemplateCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id ?? string.Empty;

		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			// A kind is set only when exactly one of hard and soft is allowed, so (true, true) or
			// (false, false) leaves it null.
			var kind = (Input.Allow_Hard, Input.Allow_Soft) switch
			{
				(true, false) => ExpenseActivityPacketKind.HardCost,
				(false, true) => ExpenseActivityPacketKind.SoftCost,
				_ => (ExpenseActivityPacketKind?)null
			};

			yield return Frame.Create(new ExpenseActivityTemplatePacket
			{
				Id = id,
				Kind = kind,
				
				ReferenceCode = Input.DisplayNumber,
				Description = Input.Description,

				Unit = new BillingUnit
				{
					Kind = Input.UnitName
				},
				
				Updated = { At = Input.Updated_At },
			});
		}
	}

	protected override IAsyncEnumerable<ExpenseActivityTemplate> GetItemsAsync(CancellationToken Token)
	{
		// The cache itself is the async source, with no status filtering.
		return Cache;
	}
}
