/*
 * Builds one contact category packet for each contact type, but only when the contact category
 * include flag is enabled; otherwise it emits nothing. The categories come from the fixed type
 * list, not from source data. ConvertItemAsync passes each generated item through unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.CaseAdvantage.Legacy.Utilities;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class ContactCategoryAgent : Agent<object, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	/// <summary>
	/// Items from GetItemsAsync are already finished packets, so conversion yields the input as is.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync
		(CancellationToken Token)
	{
		if (FlagOptions.IsEnabled(Include_ContactCategory)) foreach (ContactType Type in ContactTypes.All)
		{
			// Any type not matched here uses its enum name as the subject.
			var Name = Type switch
			{
				ContactType.InsuranceCompany => Resources.Contact_InsuranceCompany,
				ContactType.InsuranceAdjuster => Resources.Contact_InsuranceAdjuster,
				ContactType.OpposingFirm => Resources.Contact_OpposingFirm,
				ContactType.OpposingAttorney => Resources.Contact_OpposingAttorney,
				ContactType.OriginatingFirm => Resources.Contact_OriginatingFirm,
				ContactType.OriginatingAttorney => Resources.Contact_OriginatingAttorney,
				ContactType.Employer => Resources.Contact_Employer,
				ContactType.UnionRep => Resources.Contact_UnionRep,
				ContactType.CaseManager => CustomFieldDefinitionPacketNames.CaseManager,
				ContactType.CaseManagementCompany => Resources.Contact_CaseManagementCompany,
				_ => $"{Type}",
			};
			// The id is the enum name as text, whatever localized subject was chosen.
			yield return new Frame<ContactCategoryPacket>
			{
				Original =
				{
					Id = $"{Type}",
					Subject = Name,
				},
			}.Create();
		}
	}
}
