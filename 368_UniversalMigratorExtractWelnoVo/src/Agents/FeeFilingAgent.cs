/*
 * Turns one legacy fee filing into five archived fee activities, one for each amount component:
 * principal, interest, fees, costs and other. Each activity is parented to the filing's matter and
 * keeps the filing's reference code and description. Nothing is produced unless the fee activity
 * include is enabled.
 */
using WelnoVo = UniversalMigrator.Extract.WelnoVo;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class FeeFilingAgent : Agent<FeeFiling, Include_Any>
{
	public required Include_FeeActivity Include_FeeActivity { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		FeeFiling Input,
		QueryExtractorInputContext InputContext)
	{
		string FeeFilingId = GetFeeFilingId(Input.Id);

		if (Include_FeeActivity.IsEnabled())
		{
			(string FeeFilingType, decimal? FeeFilingAmount)[] FeeFillingAmounts = [
				(FeeFillingPrincipal, Input.Principal),
				(FeeFillingInterest, Input.Interest),
				(FeeFillingFees, Input.Fees),
				(FeeFillingCosts, Input.Costs),
				(FeeFillingOther, Input.Other),
			];
			foreach ((string FeeFilingType, decimal? FeeFilingAmount) in FeeFillingAmounts)
			{
				// Prefixing the component name onto the filing id keeps the five activity ids
				// distinct within one filing. The same name is also used as the subject and the
				// template id.
				string FeeActivityId = UniversalMigrator.Storage.Frame.PrefixId(FeeFilingType, FeeFilingId);
				Frame<FeeActivityPacket> Frame = new()
				{
					Original =
					{
						Status = PacketStatus.Archived,
						Id = FeeActivityId,
						ReferenceCode = Input.ReferenceCode,
						Subject = FeeFilingType,
						Description = Input.Description,
						Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
						Total = { Override = FeeFilingAmount.GetValueOrDefault() },
						Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
						FeeActivityTemplate = { Id = FeeFilingType },
					},
				};
				if (Frame.Create() is { } Out) yield return Out;
			}
		}
	}
}
