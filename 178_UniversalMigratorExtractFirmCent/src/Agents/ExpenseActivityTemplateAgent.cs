/*
 * Maps each expense activity category from the cached query into one expense activity template
 * packet. It emits nothing when the template include switch, checked with IsEnabled(false),
 * reports off.
 */
#nullable enable

namespace UniversalMigrator.Extract.FirmCentral.Agents;

using Connectivity.FirmCentral;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.FirmCentral.Legacy.FirmCentralHelpers;

internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityCategoryJson, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required ExpenseActivityCategoryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityCategoryJson Input, QueryExtractorInputContext InputContext)
	{
		// The id is computed before the switch check, and a null id becomes an empty string before
		// it is sanitized.
		string Id = Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.Id ?? "");

		if (Include_ExpenseActivityTemplate.IsEnabled(false))
		{
			// IsActive is a plain bool here, so it maps straight to Active or Inactive. A null
			// code or description becomes an empty string.
			Frame<ExpenseActivityTemplatePacket> Category = new()
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
					Id = Id,
					ReferenceCode = Input.Code ?? "",
					Description = Input.Description ?? "",
				},
			};

			// The raw category is serialized into the packet's source.
			Category.Source.Content = Serialize(Input);

			yield return Category.Create();
		}
	}

	protected override IAsyncEnumerable<ExpenseActivityCategoryJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
