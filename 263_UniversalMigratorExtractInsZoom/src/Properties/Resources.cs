// The text of this table is not in this repository: the texts that the company and contact records
// show of themselves. Each constant gives its own name.
namespace UniversalMigrator.Extract.InsZoom.Properties;

/// <summary>
/// Every value comes from nameof, so it equals the constant's own identifier: Contact_ToString
/// holds the string "Contact_ToString", and renaming a constant changes its value. Being const,
/// each value is fixed when the code compiles.
/// </summary>
internal static class Resources
{
	/// <summary>
	/// Common_Date_Deleted and each Company_ name below hold the same string as the Columns
	/// constant of the same name, because both are built from identical identifiers;
	/// Company_ToString is the one Company_ name here that Columns lacks.
	/// </summary>
	public const string Common_Date_Deleted = nameof(Common_Date_Deleted);
	public const string Company_Admin_Email = nameof(Company_Admin_Email);
	public const string Company_Admin_FirstName = nameof(Company_Admin_FirstName);
	public const string Company_Admin_LastName = nameof(Company_Admin_LastName);
	public const string Company_Admin_MiddleName = nameof(Company_Admin_MiddleName);
	public const string Company_Admin_Nickname = nameof(Company_Admin_Nickname);
	public const string Company_Admin_Salutation = nameof(Company_Admin_Salutation);
	public const string Company_Admin_Title = nameof(Company_Admin_Title);
	public const string Company_Custom_Contact_Agreed = nameof(Company_Custom_Contact_Agreed);
	public const string Company_Custom_Contact_NickName = nameof(Company_Custom_Contact_NickName);
	public const string Company_Email = nameof(Company_Email);
	public const string Company_Email_Billing = nameof(Company_Email_Billing);
	public const string Company_FirstName = nameof(Company_FirstName);
	public const string Company_FullName = nameof(Company_FullName);
	public const string Company_IsActive = nameof(Company_IsActive);
	public const string Company_LastName = nameof(Company_LastName);
	public const string Company_MiddleName = nameof(Company_MiddleName);
	public const string Company_Note_Billing = nameof(Company_Note_Billing);
	public const string Company_Title = nameof(Company_Title);
	public const string Company_ToString = nameof(Company_ToString);
	public const string Contact_ToString = nameof(Contact_ToString);
	/// <summary>
	/// RecordToStringEnd sorts ahead of RecordToStringStart, so the order of this list follows the
	/// names and says nothing about which text is used first.
	/// </summary>
	public const string RecordToStringEnd = nameof(RecordToStringEnd);
	public const string RecordToStringStart = nameof(RecordToStringStart);
	public const string ToString_Delimiter = nameof(ToString_Delimiter);
}
