/*
 * Turns expense-category picklist entries from the shared picklist cache into expense activity
 * template packets, yielding one packet per entry while the template include is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class ExpenseActivityTemplateAgent : Agent<
	Legacy.PicklistItem1,
	Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
	public required PicklistItem1Cache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Legacy.PicklistItem1 Input,
		QueryExtractorInputContext InputContext)
	{
		// The expense activity agent writes its template reference as the same interpolated
		// ExpenseTypeGroupItemId, so these string ids must keep this format to match.
		var Id = $"{Input.Id}";

		// When disabled, the entry yields nothing.
		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			yield return new Frame<ExpenseActivityTemplatePacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
					},
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<Legacy.PicklistItem1> GetItemsAsync(
		CancellationToken Token)
	{
		// Items come from the in-memory cache, not a query; other picklist types in that cache are
		// filtered out here.
		return Cache
			.SafeValues
			.Where(x => x.PicklistType == PicklistType.ExpenseActivityCategory)
			.ToAsyncEnumerable();
	}
}
