using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Turns each cost recovery template into an expense activity template, keyed by the task code id
/// that the expense activities name.
/// </summary>
internal class ExpenseActivityTemplateAgent : Agent<CostRecoveryTemplateJson, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required CostRecoveryTemplateQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CostRecoveryTemplateJson Input, QueryExtractorInputContext InputContext)
	{
		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			yield return new Frame<ExpenseActivityTemplatePacket>
			{
				Original =
				{
					// A missing Deleted flag is read as active, as for the time and fee templates.
					Status = (Input.Deleted ?? false) ? PacketStatus.Deleted : PacketStatus.Active,
					Id = Input.Id.Coalesce(),
					ReferenceCode = Input.NameFileAs.Coalesce(),
					Subject = Input.BillingDescription.Coalesce(),
					Unit = { Rate = Input.AmountEach ?? 0m },
				},
				Source = { Content = Serialize(Input) },
			}.Create();
		}
	}

	protected override IAsyncEnumerable<CostRecoveryTemplateJson> GetItemsAsync(CancellationToken Token) => Cache;
}
