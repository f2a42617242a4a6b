// The text of these tables is not in this repository: the column names, query texts, constants and
// subjects of the TeamConnect reader. Each constant gives its own name.
namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
	/// <summary>
	/// Declares the string constants that readers such as CategoryTypePreset pass as column keys
	/// and query names, spread over Sql, __Resources, Columns, Helpers, AddressEmailTypes and
	/// Constants. Every constant's value is its own identifier through nameof, Columns.V returns
	/// the name it is given, and AddressEmailTypes.Firm is the one object built here. None of these
	/// classes holds mutable state or depends on call order.
	/// </summary>
	internal static class Sql
	{
		/// <summary>
		/// nameof makes each value equal to its identifier, so CategoryTypePresetSelect is
		/// "CategoryTypePresetSelect". Renaming an identifier here therefore also changes the text
		/// that every caller sends.
		/// </summary>
		public const string CategoryPresetSelect = nameof(CategoryPresetSelect);
		public const string CategoryTypePresetSelect = nameof(CategoryTypePresetSelect);
		public const string ContactCategory_Id = nameof(ContactCategory_Id);
		public const string ContactCompany_Id = nameof(ContactCompany_Id);
		public const string ContactSelect = nameof(ContactSelect);
		public const string ContactType = nameof(ContactType);
		public const string Contact_Id = nameof(Contact_Id);
		public const string CreatedBy_Id = nameof(CreatedBy_Id);
		public const string CreatedOn = nameof(CreatedOn);
		/// <summary>
		/// Values keep every underscore and the letter case of the identifier, e.g.
		/// Custom_Contact_SSN is "Custom_Contact_SSN".
		/// </summary>
		public const string Custom_Contact_Currency_Id = nameof(Custom_Contact_Currency_Id);
		public const string Custom_Contact_DateOfBirth = nameof(Custom_Contact_DateOfBirth);
		public const string Custom_Contact_DriversLicense = nameof(Custom_Contact_DriversLicense);
		public const string Custom_Contact_Nickname = nameof(Custom_Contact_Nickname);
		public const string Custom_Contact_SSN = nameof(Custom_Contact_SSN);
		public const string DefaultFolder_Id = nameof(DefaultFolder_Id);
		public const string Default_Address_Id = nameof(Default_Address_Id);
		public const string Default_Email_Id = nameof(Default_Email_Id);
		public const string Default_Fax_Id = nameof(Default_Fax_Id);
		public const string Default_Phone_Id = nameof(Default_Phone_Id);
		public const string Default_Web_Address_Id = nameof(Default_Web_Address_Id);
		public const string Document_Location_Id = nameof(Document_Location_Id);
		public const string ImportedBy_Id = nameof(ImportedBy_Id);
		public const string List_CategoryPreset_Id = nameof(List_CategoryPreset_Id);
		/// <summary>
		/// CategoryTypePreset reads its kind from this column through
		/// TryParseEnum&lt;CategoryPresetType&gt;, its id from List_CategoryTypePreset_Id and its
		/// subject from List_Name.
		/// </summary>
		public const string List_CategoryTypePresetType = nameof(List_CategoryTypePresetType);
		public const string List_CategoryTypePreset_Id = nameof(List_CategoryTypePreset_Id);
		public const string List_CategoryType_Id = nameof(List_CategoryType_Id);
		public const string List_CountryPreset_Id = nameof(List_CountryPreset_Id);
		public const string List_DisplayOrder = nameof(List_DisplayOrder);
		public const string List_IsActive = nameof(List_IsActive);
		public const string List_Name = nameof(List_Name);
		public const string List_Parent_Id = nameof(List_Parent_Id);
		public const string List_VersionId = nameof(List_VersionId);
		public const string ModifiedOn = nameof(ModifiedOn);
		public const string NewFirstName = nameof(NewFirstName);
		public const string NewLastName = nameof(NewLastName);
		public const string NewMiddleName = nameof(NewMiddleName);
		public const string NewPrefix = nameof(NewPrefix);
		public const string NewSalutation = nameof(NewSalutation);
		public const string NewSuffix = nameof(NewSuffix);
		public const string NewTitle = nameof(NewTitle);
		public const string Note_Id = nameof(Note_Id);
		public const string PresetSelect = nameof(PresetSelect);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string VersionId = nameof(VersionId);
	}


	/// <summary>
	/// Follows the naming rule of Sql. The name Contact_Id appears in both classes with the same
	/// value "Contact_Id", so either constant gives an equal string.
	/// </summary>
	internal static class __Resources
	{
		/// <summary>
		/// Grouped by address kind: each kind has a Statement_List name, an Id, a Contact_Id, a
		/// Type_Id, a VersionId and its own value columns, with the matching Type's Statement_List
		/// name listed beside it.
		/// </summary>
		public const string AddressEmailType_Statement_List = nameof(AddressEmailType_Statement_List);
		public const string AddressEmail_Contact_Id = nameof(AddressEmail_Contact_Id);
		public const string AddressEmail_EmailAddressname = nameof(AddressEmail_EmailAddressname);
		public const string AddressEmail_Id = nameof(AddressEmail_Id);
		public const string AddressEmail_Statement_List = nameof(AddressEmail_Statement_List);
		public const string AddressEmail_Type_Id = nameof(AddressEmail_Type_Id);
		public const string AddressEmail_VersionId = nameof(AddressEmail_VersionId);
		public const string AddressFaxType_Statement_List = nameof(AddressFaxType_Statement_List);
		public const string AddressFax_Contact_Id = nameof(AddressFax_Contact_Id);
		public const string AddressFax_FaxAddressname = nameof(AddressFax_FaxAddressname);
		public const string AddressFax_Id = nameof(AddressFax_Id);
		public const string AddressFax_Statement_List = nameof(AddressFax_Statement_List);
		public const string AddressFax_Type_Id = nameof(AddressFax_Type_Id);
		public const string AddressFax_VersionId = nameof(AddressFax_VersionId);
		public const string AddressPhoneType_Statement_List = nameof(AddressPhoneType_Statement_List);
		public const string AddressPhone_Contact_Id = nameof(AddressPhone_Contact_Id);
		public const string AddressPhone_Id = nameof(AddressPhone_Id);
		public const string AddressPhone_PhoneNumber = nameof(AddressPhone_PhoneNumber);
		public const string AddressPhone_Statement_List = nameof(AddressPhone_Statement_List);
		public const string AddressPhone_Type_Id = nameof(AddressPhone_Type_Id);
		public const string AddressPhone_VersionId = nameof(AddressPhone_VersionId);
		public const string AddressPostal_City = nameof(AddressPostal_City);
		public const string AddressPostal_Contact_Id = nameof(AddressPostal_Contact_Id);
		public const string AddressPostal_Country_Id = nameof(AddressPostal_Country_Id);
		public const string AddressPostal_County = nameof(AddressPostal_County);
		public const string AddressPostal_Id = nameof(AddressPostal_Id);
		public const string AddressPostal_IsCurrent = nameof(AddressPostal_IsCurrent);
		public const string AddressPostal_PostalCode = nameof(AddressPostal_PostalCode);
		public const string AddressPostal_Region = nameof(AddressPostal_Region);
		public const string AddressPostal_Statement_List = nameof(AddressPostal_Statement_List);
		public const string AddressPostal_Street_1 = nameof(AddressPostal_Street_1);
		public const string AddressPostal_Type_Id = nameof(AddressPostal_Type_Id);
		public const string AddressPostal_VersionId = nameof(AddressPostal_VersionId);
		public const string AddressType_DisplayOrder = nameof(AddressType_DisplayOrder);
		public const string AddressType_Id = nameof(AddressType_Id);
		public const string AddressType_IsActive = nameof(AddressType_IsActive);
		public const string AddressType_Name = nameof(AddressType_Name);
		public const string AddressType_Parent_Id = nameof(AddressType_Parent_Id);
		public const string AddressType_VersionId = nameof(AddressType_VersionId);
		public const string Contact_Id = nameof(Contact_Id);
	}


	/// <summary>
	/// The column that a record reads by its written name: each name gives itself.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// Returns Name unchanged with no lookup: V("List_Name") gives "List_Name", and a null
		/// argument comes back as null.
		/// </summary>
		public static string V(string Name) => Name;
	}

	internal static partial class Helpers
	{
		/// <summary>
		/// The class is partial, so other declarations of Helpers in this namespace and assembly
		/// may add members beside these two.
		/// </summary>
		public const string QueryListNotes = nameof(QueryListNotes);
		public const string QueryListProjects = nameof(QueryListProjects);
	}

	/// <summary>
	/// The e-mail address types that the agents name without reading them.
	/// </summary>
	internal static class AddressEmailTypes
	{
		/// <summary>
		/// Built once by the type initializer, and the same instance is returned on every get, so
		/// all readers share one object. Its Id is 0, it is active, its Subject is "Firm", and
		/// DisplayOrder, VersionId and Parent_Id are null.
		/// </summary>
		public static AddressEmailType Firm { get; } = new() { Id = 0, IsActive = true, DisplayOrder = null, VersionId = null, Subject = nameof(Firm), Parent_Id = null };
	}
}

namespace UniversalMigrator.Extract.TeamConnect.Agents
{
	/// <summary>
	/// Sits in the Agents namespace rather than with the Legacy tables; RootId's value is "RootId".
	/// </summary>
	internal static class Constants
	{
		public const string RootId = nameof(RootId);
	}
}
