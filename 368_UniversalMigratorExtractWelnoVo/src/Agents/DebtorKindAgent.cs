/*
 * Maps each legacy debtor kind to at most one contact category frame, and only when the contact
 * category include is enabled.
 */
using WelnoVo = UniversalMigrator.Extract.WelnoVo;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class DebtorKindAgent : Agent<DebtorKind, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		DebtorKind Input,
		QueryExtractorInputContext InputContext)
	{
		string DebtorKindId = GetDebtorKindId(Input.Id);

		if (Include_ContactCategory.IsEnabled())
		{
			// A deleted kind is still emitted, but with Inactive status instead of Active.
			PacketStatus Status = Input.IsDeleted ? PacketStatus.Inactive : PacketStatus.Active;

			Frame<ContactCategoryPacket> Frame = new()
			{
				Original =
				{
					Status = Status,
					Id = DebtorKindId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				}
			};
			if (Frame.Create() is { } Out) yield return Out;
		}
	}
}
