/*
 * Converts a legacy lookup name string into the matching LookupName value. The input is compared
 * case-insensitively against a fixed set of upper-case constants, and any name not in that set
 * falls back to Unknown.
 */
using LegacyNames=UniversalMigrator.Extract.PartnerForWindows.Legacy.LookupName;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal static class LooupNames
{
	/// <summary>
	/// Each constant must stay fully upper-case, because Parse upper-cases its input before
	/// comparing; a mixed-case constant could never match.
	/// </summary>
	private const string FeeTypes="FEETYPES";
	private const string CivilChargeType="CIVILCHARGETYPE";
	private const string MaritalStatus="MARITALSTATUS";
	private const string TelephoneTypes="TELEPHONETYPES";
	private const string AgeCodes="AGECODES";
	private const string EntityType="ENTITYTYPE";
	private const string FeeEarnerGradesLSC="FEEEARNERGRADESLSC";
	private const string ChequePrintingOption="CHEQUEPRINTINGOPTION";
	private const string Gender="GENDER";
	private const string LegalHelpChargeType="LEGALHELPCHARGETYPE";
	private const string WebPublishMatterStatus="WEBPUBLISHMATTERSTATUS";
	private const string WebPublishEntityStatus="WEBPUBLISHENTITYSTATUS";
	private const string AddressTypes="ADDRESSTYPES";
	private const string EmailTypes="EMAILTYPES";
	private const string FundingTypes="FUNDINGTYPES";
	private const string VatRateMappedId="VATRATEMAPPEDID";
	private const string ClientStatus="CLIENTSTATUS";
	private const string DefaultUtbmsBudgetLevels="DEFAULTUTBMSBUDGETLEVELS";

	/// <summary>
	/// Upper-cases the input with the invariant culture, then tests the constants in order. For
	/// example, "AgeCodes" becomes AGECODES and returns AgeCodes, while an unlisted name returns
	/// Unknown. A null Value throws NullReferenceException at ToUpperInvariant.
	/// </summary>
	public static LegacyNames Parse(string Value)
	{
		var x=Value.ToUpperInvariant();

		return	x==FeeTypes						?LegacyNames.FeeTypes						:
				x==CivilChargeType				?LegacyNames.CivilChargeType				:
				x==MaritalStatus				?LegacyNames.MaritalStatus					:
				x==TelephoneTypes				?LegacyNames.TelephoneTypes					:
				x==AgeCodes						?LegacyNames.AgeCodes						:
				x==EntityType					?LegacyNames.EntityType						:
				x==FeeEarnerGradesLSC			?LegacyNames.FeeEarnerGradesLSC				:
				x==ChequePrintingOption			?LegacyNames.ChequePrintingOption			:
				x==Gender						?LegacyNames.Gender							:
				x==LegalHelpChargeType			?LegacyNames.LegalHelpChargeType			:
				x==WebPublishMatterStatus		?LegacyNames.WebPublishMatterStatus			:
				x==WebPublishEntityStatus		?LegacyNames.WebPublishEntityStatus			:
				x==AddressTypes					?LegacyNames.AddressTypes					:
				x==EmailTypes					?LegacyNames.EmailTypes						:
				x==FundingTypes					?LegacyNames.FundingTypes					:
				x==VatRateMappedId				?LegacyNames.VatRateMappedId				:
				x==ClientStatus					?LegacyNames.ClientStatus					:
				x==DefaultUtbmsBudgetLevels		?LegacyNames.DefaultUtbmsBudgetLevels		:
				LegacyNames.Unknown;
	}
}
