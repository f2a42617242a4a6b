/*
 * Holds one legacy contact as an immutable record that extends LegacyBase<string> with name,
 * postal, email, phone, status, date and custom fields. Every property is required and init-only,
 * so an object initializer must set all of them at creation and none can change afterwards. The
 * record also extends the debugger display it inherits by appending the contact's three name parts
 * after whatever the base display already holds.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal partial record ContactBase : LegacyBase<string>
{
	/// <summary>
	/// Because this and every property below is marked required, leaving any one of them out of an
	/// object initializer is a compile error, not a silent default.
	/// </summary>
	public required string Firm_Id { get; init; }
	public required string Salutation { get; init; }
	public required string FirstName { get; init; }
	public required string MiddleName { get; init; }
	public required string LastName { get; init; }
	public required string FullName { get; init; }
	/// <summary>
	/// The postal address is kept as separate parts rather than one combined string, so each part
	/// must be supplied on its own.
	/// </summary>
	public required string Postal_AttentionTo { get; init; }
	public required string Postal_Address { get; init; }
	public required string Postal_Street_no { get; init; }
	public required string Postal_Suit_Apt_Num { get; init; }
	public required string Postal_State { get; init; }
	public required string Postal_City { get; init; }
	public required string Postal_Zip { get; init; }
	public required string Postal_Country { get; init; }
	public required string Email { get; init; }
	public required string Email_Alt { get; init; }
	public required string Email_Other { get; init; }
	public required string Phone { get; init; }
	public required string Mobile { get; init; }
	/// <summary>
	/// Status is a plain bool, while the dates below are nullable, so a contact can be inactive
	/// with no Date_Inactive value.
	/// </summary>
	public required bool IsActive { get; init; }
	/// <summary>
	/// Category is nullable, so null stands for a contact with no category rather than category
	/// zero.
	/// </summary>
	public required long? Category { get; init; }
	public required string Notes { get; init; }
	public required string Office { get; init; }
	/// <summary>
	/// These DateOnly? fields carry a calendar date with no time part, and null means no date was
	/// recorded.
	/// </summary>
	public required DateOnly? Date_Deleted { get; init; }
	public required DateOnly? Date_Inactive { get; init; }
	public required DateOnly? Date_Opened { get; init; }
	public required DateOnly? Custom_Contact_Alt_DateOfBirth { get; init; }
	public required DateOnly? Custom_Contact_Birth_Date { get; init; }
	public required DateOnly? Custom_Contact_Consulted_Date { get; init; }
	public required DateOnly? Custom_Contact_LastProcessedDate { get; init; }
	/// <summary>
	/// These flags are non-nullable bools, so a source value that is absent must still be given as
	/// true or false.
	/// </summary>
	public required bool Custom_Contact_Agreed { get; init; }
	public required bool Custom_Contact_HasCriminalActivity { get; init; }
	public required bool Custom_Contact_IsNativeLanguage { get; init; }
	public required bool Custom_Contact_IsPrimaryApplicant { get; init; }
	public required bool Custom_Contact_StayAtOtherAddress { get; init; }
	public required bool Custom_Contact_StayAtOtherAddress_InAustralia { get; init; }
	public required bool Custom_Contact_Wants_SSN_Assigned { get; init; }
	public required string Custom_Contact_Alt_Citizenship { get; init; }
	public required string Custom_Contact_Alt_CountryOfBirth { get; init; }
	public required string Custom_Contact_ClaimNumber { get; init; }
	public required string Custom_Contact_Criminal_Involvement { get; init; }
	public required string Custom_Contact_DriversLicense_Number { get; init; }
	public required string Custom_Contact_Elis_Acc_Number { get; init; }
	public required string Custom_Contact_File_Number { get; init; }
	public required string Custom_Contact_Gender { get; init; }
	public required string Custom_Contact_Language_Native { get; init; }
	public required string Custom_Contact_MaidenName { get; init; }
	public required string Custom_Contact_MaritalStatus_Id { get; init; }
	public required string Custom_Contact_NationalId { get; init; }
	public required string Custom_Contact_Nationality { get; init; }
	public required string Custom_Contact_NickName { get; init; }
	public required string Custom_Contact_Occupation { get; init; }
	public required string Custom_Contact_OtherName { get; init; }
	public required string Custom_Contact_OtherMiddleName { get; init; }
	public required string Custom_Contact_OtherLastName { get; init; }
	public required string Custom_Contact_Other_Salutation { get; init; }
	public required string Custom_Contact_Passport_Number { get; init; }
	public required string Custom_Contact_Previous_Legal_First_Name { get; init; }
	public required string Custom_Contact_Previous_Legal_Last_Name { get; init; }
	public required string Custom_Contact_Previous_Legal_Middle_Name { get; init; }
	public required string Custom_Contact_ReferralSource { get; init; }
	public required string Custom_Contact_SocialSecurityNumber { get; init; }
	public required string Custom_Contact_Student { get; init; }
	public required string Custom_Contact_Student_Type { get; init; }
	public required string Custom_Contact_Tribe_Name { get; init; }

	/// <summary>
	/// Builds on the base builder first and then appends the three name parts in the order first,
	/// middle, last. For FirstName "Ann", MiddleName "" and LastName "Lee", the base entries come
	/// first and then three entries are added, the empty middle name included as it stands.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		    .Data.Add([FirstName, MiddleName, LastName]);
}
