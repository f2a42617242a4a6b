// Text table of the ValmeTia views that no file here names (the phone and e-mail addresses and
// the time activities): their columns and queries are not in this repository, so each constant
// gives its own name.
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// Holds the column and query names that the legacy record parsers pass to DataReaderParserContext
/// and LegacyParser. Records bring them in with using static, so they appear unqualified, as in
/// ActivityTimeTemplate_Id.
/// </summary>
internal static class Sources
{
	/// <summary>
	/// Each value comes from nameof, so renaming a constant also changes the text handed to
	/// LegacyParser and to every use site. A rename here therefore changes which query or column is
	/// asked for.
	/// </summary>
	public const string AddressPhoneEmail_Query = nameof(AddressPhoneEmail_Query);
	public const string AddressPhoneEmail_Type_Query = nameof(AddressPhoneEmail_Type_Query);
	public const string AddressPhoneEmailContact_Relate_Query = nameof(AddressPhoneEmailContact_Relate_Query);
	public const string ActivityTime_Query = nameof(ActivityTime_Query);
	public const string ActivityTimeTemplate_Query = nameof(ActivityTimeTemplate_Query);

	public const string AddressPhoneEmail_Id = nameof(AddressPhoneEmail_Id);
	public const string AddressPhoneEmail_Value = nameof(AddressPhoneEmail_Value);
	public const string AddressPhoneEmail_Type_Id = nameof(AddressPhoneEmail_Type_Id);
	public const string AddressPhoneEmail_Type_Subject = nameof(AddressPhoneEmail_Type_Subject);
	/// <summary>
	/// AddressPhoneEmailContact_Relate reads these four link columns, and its Parser joins the
	/// first three into its tuple key.
	/// </summary>
	public const string AddressPhoneEmailContact_Relate_ContactId = nameof(AddressPhoneEmailContact_Relate_ContactId);
	public const string AddressPhoneEmailContact_Relate_AddressId = nameof(AddressPhoneEmailContact_Relate_AddressId);
	public const string AddressPhoneEmailContact_Relate_AddressTypeId = nameof(AddressPhoneEmailContact_Relate_AddressTypeId);
	public const string AddressPhoneEmailContact_Relate_IsPrimary = nameof(AddressPhoneEmailContact_Relate_IsPrimary);

	/// <summary>
	/// These eight ActivityTime columns are separate from the ActivityTimeTemplate ones below, even
	/// where the suffix matches: ActivityTime_Subject and ActivityTimeTemplate_Subject are
	/// different strings.
	/// </summary>
	public const string ActivityTime_Id = nameof(ActivityTime_Id);
	public const string ActivityTime_Subject = nameof(ActivityTime_Subject);
	public const string ActivityTime_ActivityDate = nameof(ActivityTime_ActivityDate);
	public const string ActivityTime_Duration = nameof(ActivityTime_Duration);
	public const string ActivityTime_TotalOverride = nameof(ActivityTime_TotalOverride);
	public const string ActivityTime_MatterId = nameof(ActivityTime_MatterId);
	public const string ActivityTime_ActivityTimeTemplateId = nameof(ActivityTime_ActivityTimeTemplateId);
	public const string ActivityTime_UserId = nameof(ActivityTime_UserId);

	/// <summary>
	/// ActivityTimeTemplate.Parser reads these, one per property of that record.
	/// </summary>
	public const string ActivityTimeTemplate_Id = nameof(ActivityTimeTemplate_Id);
	public const string ActivityTimeTemplate_IsActive = nameof(ActivityTimeTemplate_IsActive);
	public const string ActivityTimeTemplate_ReferenceCode = nameof(ActivityTimeTemplate_ReferenceCode);
	public const string ActivityTimeTemplate_Subject = nameof(ActivityTimeTemplate_Subject);
}
