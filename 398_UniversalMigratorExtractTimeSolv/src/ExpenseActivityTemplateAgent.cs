/*
 * Turns each TimeSolv expense code from a cached API query into an expense activity template
 * packet. The base agent takes items from GetItemsAsync and passes each one to ConvertItemAsync,
 * which yields at most one frame per code and yields nothing while the template include is
 * switched off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class ExpenseActivityTemplateAgent :
	Agent<ExpenseCodeJson, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required ExpenseCodeApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseCodeJson Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			// Kind is HardCost only for hard-cost codes and null otherwise, the default price and
			// quantity become the unit rate and count, and the serialized input is kept as source
			// content.
			yield return new Frame<ExpenseActivityTemplatePacket>
			{
				Original =
				{
					Status = GetPacketStatus(Input.IsActive),
					Id = Id,
					Kind = Input.IsHardCost ? ExpenseActivityPacketKind.HardCost : null,
					ReferenceCode = Input.Code.Coalesce(),
					Subject = Input.Description.Coalesce(),
					Description = Input.Narrative.Coalesce(),
					Unit =
					{
						Rate = Input.DefaultPricePerUnit,
						Count = Input.DefaultQuantity
					}
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<ExpenseCodeJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
