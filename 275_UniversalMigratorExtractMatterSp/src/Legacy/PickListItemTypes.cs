/*
 * Gathers the picklist type names as shared read-only strings, one for each kind of list, such as
 * departments, countries or document categories.
 */
namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal static class PicklistItemTypes
{
	public static string Department { get; } = "Department";
	public static string Team { get; } = "Team";
	public static string UserType { get; } = "UserType";
	/// <summary>
	/// The values keep their own mixed casing, some starting in lower case and some in upper case.
	/// If they are compared with stored type values by case-sensitive equality, each string must
	/// match the stored spelling exactly, so do not normalise them.
	/// </summary>
	public static string MarketingSource { get; } = "marketingSource";
	public static string ClientStatus { get; } = "clientStatus";
	public static string ClientType { get; } = "clientType";
	public static string ContactType { get; } = "contactType";
	public static string Country { get; } = "Country";
	public static string InfoAddressType { get; } = "InfoAddressType";
	public static string InfoType { get; } = "InfoType";
	public static string ContactRelatedContactType { get; } = "ContactRelatedContactType";
	public static string PhoneNumberType { get; } = "PhoneNumberType";
	public static string MatterStatus { get; } = "MatterStatus";
	public static string MatterType { get; } = "MatterType";
	public static string MatterParticipatingContactType { get; } = "matterParticipatingContactType";
	public static string DocumentCategory { get; } = "documentCategory";
	public static string TemplateFolder { get; } = "templateFolder";
	/// <summary>
	/// The value of MatterFolder is worded differently from the property name, so do not rebuild it
	/// from the property name.
	/// </summary>
	public static string MatterFolder { get; } = "matterfolderStructure";
	public static string Gender { get; } = "gender";
	public static string IdentificationMethod { get; } = "IdentificationMethod";
	public static string CompanyType { get; } = "companyType";
	public static string MaritalStatus { get; } = "maritalStatus";
	public static string Occupation { get; } = "Occupation";
	public static string Disability { get; } = "Disability";
}
