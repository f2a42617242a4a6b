// The text of these tables is not in this repository: the service's paths, the field names of its
// records, commands and models and of the access token's claims, the resource types, and the program's
// texts, messages and punctuation. Each constant gives its own name; the model field lists, whose items
// are not here, are empty.

namespace UniversalMigrator.Connectivity.Dordelio
{
	/// <summary>
	/// Base paths (the BasePath members and AccessRootPath) and endpoint URIs (the Uri members) are
	/// separate constants; which path goes with which URI is decided by callers, not here.
	/// </summary>
	internal static class Constants
	{
		public const string AccessBasePath = nameof(AccessBasePath);
		public const string AccessRootPath = nameof(AccessRootPath);
		public const string AccessUri = nameof(AccessUri);
		public const string AccessUsersUri = nameof(AccessUsersUri);
		public const string AssignedUsersUri = nameof(AssignedUsersUri);
		public const string BusinessIntelligenceBasePath = nameof(BusinessIntelligenceBasePath);
		public const string CaseContactConnectionsUri = nameof(CaseContactConnectionsUri);
		public const string CasesUri = nameof(CasesUri);
		public const string ContactTagsUri = nameof(ContactTagsUri);
		public const string ContactsUri = nameof(ContactsUri);
		public const string ConversationMessagesUri = nameof(ConversationMessagesUri);
		public const string ConversationTasksUri = nameof(ConversationTasksUri);
		public const string ConversationsBasePath = nameof(ConversationsBasePath);
		public const string CurrentUserUri = nameof(CurrentUserUri);
		public const string FilesBasePath = nameof(FilesBasePath);
		/// <summary>
		/// MatterParticipatingContactsUri1 and MatterParticipatingContactsUri2 are two distinct
		/// values that differ only in the final digit.
		/// </summary>
		public const string MatterParticipatingContactsUri1 = nameof(MatterParticipatingContactsUri1);
		public const string MatterParticipatingContactsUri2 = nameof(MatterParticipatingContactsUri2);
		public const string MatterStageUri = nameof(MatterStageUri);
		public const string MattersBasePath = nameof(MattersBasePath);
		public const string NoteMessagesUri = nameof(NoteMessagesUri);
		public const string NoteUri = nameof(NoteUri);
		public const string NotesUri = nameof(NotesUri);
		public const string ParticipantsUri = nameof(ParticipantsUri);
		/// <summary>
		/// Period also exists in Translation.Texts with equal text; the two are separate constants.
		/// </summary>
		public const string Period = nameof(Period);
		public const string PracticeAreasUri = nameof(PracticeAreasUri);
		public const string ReferralSourcesUri = nameof(ReferralSourcesUri);
		public const string ResourceUri = nameof(ResourceUri);
		public const string ResourcesUri = nameof(ResourcesUri);
		public const string SecureBasePath = nameof(SecureBasePath);
		public const string SettingsBasePath = nameof(SettingsBasePath);
		public const string TagsUri = nameof(TagsUri);
		public const string TasksBasePath = nameof(TasksBasePath);
		public const string TasksUri = nameof(TasksUri);
		public const string UploadsUri = nameof(UploadsUri);
		public const string UserRolesUri = nameof(UserRolesUri);
		public const string UsersBasePath = nameof(UsersBasePath);
		public const string UsersUri = nameof(UsersUri);
	}

	/// <summary>
	/// Each command field comes with a matching PersistentData constant, such as Title and
	/// TitlePersistentData: eight pairs, plus the CalendarEntryCommand name itself.
	/// </summary>
	internal static class CalendarEntryCommandJsonContext
	{
		public const string CalendarEntryCommand = nameof(CalendarEntryCommand);
		public const string CaseId = nameof(CaseId);
		public const string CaseIdPersistentData = nameof(CaseIdPersistentData);
		public const string CategoryId = nameof(CategoryId);
		public const string CategoryIdPersistentData = nameof(CategoryIdPersistentData);
		public const string Description = nameof(Description);
		public const string DescriptionPersistentData = nameof(DescriptionPersistentData);
		public const string EndDateTime = nameof(EndDateTime);
		public const string EndDateTimePersistentData = nameof(EndDateTimePersistentData);
		public const string Location = nameof(Location);
		public const string LocationPersistentData = nameof(LocationPersistentData);
		public const string Owner = nameof(Owner);
		public const string OwnerPersistentData = nameof(OwnerPersistentData);
		public const string StartDateTime = nameof(StartDateTime);
		public const string StartDateTimePersistentData = nameof(StartDateTimePersistentData);
		public const string Title = nameof(Title);
		public const string TitlePersistentData = nameof(TitlePersistentData);
	}

	/// <summary>
	/// The read model carries DateCreated, DateModified and EventId, which the command class above
	/// has no constants for.
	/// </summary>
	internal static class CalendarEntryJsonContext
	{
		public const string CalendarEntryJson = nameof(CalendarEntryJson);
		public const string CategoryId = nameof(CategoryId);
		public const string DateCreated = nameof(DateCreated);
		public const string DateModified = nameof(DateModified);
		public const string Descrption = nameof(Descrption);
		public const string EventId = nameof(EventId);
		public const string Location = nameof(Location);
		public const string Owner = nameof(Owner);
		public const string Title = nameof(Title);
	}

	/// <summary>
	/// The category read model adds CategoryId, DateCreated and DateModified to the Color,
	/// Description and Title fields that the category command below pairs with PersistentData
	/// constants.
	/// </summary>
	internal static class CalendarEntryCategoryJsonContext
	{
		public const string CalendarEntryCategoryJson = nameof(CalendarEntryCategoryJson);
		public const string CategoryId = nameof(CategoryId);
		public const string Color = nameof(Color);
		public const string DateCreated = nameof(DateCreated);
		public const string DateModified = nameof(DateModified);
		public const string Description = nameof(Description);
		public const string Title = nameof(Title);
	}

	internal static class CalendarEntryCategoryCommandJsonContext
	{
		public const string CalendarEntryCategoryCommand = nameof(CalendarEntryCategoryCommand);
		public const string Color = nameof(Color);
		public const string ColorPersistentData = nameof(ColorPersistentData);
		public const string Description = nameof(Description);
		public const string DescriptionPersistentData = nameof(DescriptionPersistentData);
		public const string Title = nameof(Title);
		public const string TitlePersistentData = nameof(TitlePersistentData);
	}

	/// <summary>
	/// AttendeeType and DordelioId are each paired with a PersistentData constant, as in the other
	/// command classes.
	/// </summary>
	internal static class CalendarEntryParticipantCommandJsonContext
	{
		public const string AttendeeType = nameof(AttendeeType);
		public const string AttendeeTypePersistentData = nameof(AttendeeTypePersistentData);
		public const string CalendarEntryParticipantCommand = nameof(CalendarEntryParticipantCommand);
		public const string DordelioId = nameof(DordelioId);
		public const string DordelioIdPersistentData = nameof(DordelioIdPersistentData);
	}

	public static partial class JsonFields
	{
		/// <summary>
		/// Public and partial, unlike the internal classes around it, so these constants are
		/// visible outside the assembly and other declarations of JsonFields can add members.
		/// </summary>
		public const string CustomFieldPreset = nameof(CustomFieldPreset);
		public const string CustomFieldValue = nameof(CustomFieldValue);
		/// <summary>
		/// The ten ExpenseActivity_ constants name the fields of one expense activity; the prefix
		/// is part of each value.
		/// </summary>
		public const string ExpenseActivity_Category = nameof(ExpenseActivity_Category);
		public const string ExpenseActivity_ClientBillable = nameof(ExpenseActivity_ClientBillable);
		public const string ExpenseActivity_DateIncurred = nameof(ExpenseActivity_DateIncurred);
		public const string ExpenseActivity_Description = nameof(ExpenseActivity_Description);
		public const string ExpenseActivity_IncurredBy = nameof(ExpenseActivity_IncurredBy);
		public const string ExpenseActivity_PaymentCompleted = nameof(ExpenseActivity_PaymentCompleted);
		public const string ExpenseActivity_UnitCount = nameof(ExpenseActivity_UnitCount);
		public const string ExpenseActivity_UnitName = nameof(ExpenseActivity_UnitName);
		public const string ExpenseActivity_UnitPrice = nameof(ExpenseActivity_UnitPrice);
		public const string ExpenseActivity_Waive = nameof(ExpenseActivity_Waive);
		public const string RelationshipsField = nameof(RelationshipsField);
	}

	/// <summary>
	/// Only two resource types are named here.
	/// </summary>
	internal static class ResourceType
	{
		public const string TypeDoc = nameof(TypeDoc);
		public const string TypeFolder = nameof(TypeFolder);
	}

	/// <summary>The field names of the models, whose items are not in this repository.</summary>
	internal static class JsonFields_Models_ContactJson
	{
		/// <summary>
		/// The collection expression builds an empty, initialized ImmutableArray rather than a
		/// default one, so Length is 0 and enumeration yields nothing instead of throwing.
		/// </summary>
		public static ImmutableArray<string> Values { get; } = [];
	}

	/// <summary>The field names of the models, whose items are not in this repository.</summary>
	internal static class JsonFields_Models_MatterJson
	{
		/// <summary>
		/// Get-only and set once when the class is first used; an ImmutableArray can't change in
		/// place, so every reader sees the same empty list.
		/// </summary>
		public static ImmutableArray<string> Values { get; } = [];
	}

	/// <summary>
	/// µ is used as it stands; its four members are reached as µ.Comma, µ.EqualSign, µ.OpenBrace
	/// and µ.Space.
	/// </summary>
	internal static class µ
	{
		public const string Comma = nameof(Comma);
		public const string EqualSign = nameof(EqualSign);
		public const string OpenBrace = nameof(OpenBrace);
		public const string Space = nameof(Space);
	}

	public static partial class CustomFieldDefinitionJsonParentTypes
	{
		/// <summary>
		/// Static get-only properties, not constants: their values are set at type initialization
		/// and, unlike const fields, can't serve as case labels or attribute arguments.
		/// </summary>
		public static string Contact_BirthDate { get; } = nameof(Contact_BirthDate);
		public static string Contact_DriversLicenseIssuer { get; } = nameof(Contact_DriversLicenseIssuer);
		public static string Contact_DriversLicenseNumber { get; } = nameof(Contact_DriversLicenseNumber);
		public static string Contact_Sex { get; } = nameof(Contact_Sex);
		public static string Contact_SocialSecurityNumber { get; } = nameof(Contact_SocialSecurityNumber);
		/// <summary>
		/// The Contact_ and Matter_ prefixes split five contact fields from five matter fields; the
		/// prefix is part of each value.
		/// </summary>
		public static string Matter_AccidentDate { get; } = nameof(Matter_AccidentDate);
		public static string Matter_CaseNumber { get; } = nameof(Matter_CaseNumber);
		public static string Matter_CourtName { get; } = nameof(Matter_CourtName);
		public static string Matter_StatuteDate { get; } = nameof(Matter_StatuteDate);
		public static string Matter_TrialDate { get; } = nameof(Matter_TrialDate);
	}

	public partial class ApiClient
	{
		/// <summary>
		/// Nested in ApiClient, so inside ApiClient's code the simple name Strings binds to this
		/// class rather than to UniversalMigrator.Strings.
		/// </summary>
		internal static class Strings
		{
			public const string Bearer = nameof(Bearer);
			/// <summary>
			/// A member of this class, separate from string.Empty; code inside ApiClient that
			/// writes Strings.Empty gets this constant.
			/// </summary>
			public const string Empty = nameof(Empty);
			public const string ExpirationTime = nameof(ExpirationTime);
			public const string Id = nameof(Id);
			public const string RoName = nameof(RoName);
		}
	}
}

namespace UniversalMigrator.Connectivity.Dordelio.Translation
{
	/// <summary>
	/// DateCreated, DateModified, Email and Name here are translation texts, separate from the
	/// same-named field constants of the JSON context classes.
	/// </summary>
	internal static class Texts
	{
		public const string CustomRole = nameof(CustomRole);
		public const string DateCreated = nameof(DateCreated);
		public const string DateModified = nameof(DateModified);
		public const string DefaultUploadExtension = nameof(DefaultUploadExtension);
		public const string Email = nameof(Email);
		public const string Name = nameof(Name);
		public const string Period = nameof(Period);
		/// <summary>
		/// ResourceUploadCouldNotBeCompleted and TargetUrlCouldNotBeDeterminedForUpload are message
		/// constants for two different upload failures.
		/// </summary>
		public const string ResourceUploadCouldNotBeCompleted = nameof(ResourceUploadCouldNotBeCompleted);
		public const string TargetUrlCouldNotBeDeterminedForUpload = nameof(TargetUrlCouldNotBeDeterminedForUpload);
	}
}

namespace UniversalMigrator
{
	/// <summary>
	/// Declared in the root UniversalMigrator namespace, so the simple name Strings reaches it from
	/// any UniversalMigrator namespace unless a nearer type of that name, such as
	/// ApiClient.Strings, shadows it.
	/// </summary>
	internal static class Strings
	{
		/// <summary>
		/// The Client_ constants name the client's title, status and description fields; the
		/// Dordelio_ group below names a parent type field and four user fields.
		/// </summary>
		public const string Client_DescriptionField_Name = nameof(Client_DescriptionField_Name);
		public const string Client_StatusField_Name = nameof(Client_StatusField_Name);
		public const string Client_TitleField_Name = nameof(Client_TitleField_Name);
		public const string Dordelio_ParentTypeField_Name = nameof(Dordelio_ParentTypeField_Name);
		public const string Dordelio_Users_Email_Field_Name = nameof(Dordelio_Users_Email_Field_Name);
		public const string Dordelio_Users_Name_Field_Name = nameof(Dordelio_Users_Name_Field_Name);
		public const string Dordelio_Users_Role_Field_Name = nameof(Dordelio_Users_Role_Field_Name);
		public const string Dordelio_Users_Username_Field_Name = nameof(Dordelio_Users_Username_Field_Name);
	}
}
