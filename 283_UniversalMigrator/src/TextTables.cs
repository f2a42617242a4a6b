// The text of these tables is not in this repository: the service's addresses, paths, query and form
// parameter names (the sign-in form's among them), header and cookie keys, patterns and formats, and the hidden strings of the FC table.
// Each constant or property gives its own name; each accessor method of the hidden FC table gives empty
// text.

namespace UniversalMigrator.Connectivity.FirmCentral
{
	/// <summary>
	/// Each member is a parameterless static method rather than a constant, so its text is produced
	/// at each call. It cannot appear where C# needs a constant, such as a case label, an attribute
	/// argument or a default parameter value.
	/// </summary>
	internal static class FC
	{
		public static string getAccountProfileUrl() => string.Empty;
		public static string getCollection() => string.Empty;
		public static string getCollectionResponseJsonBytes() => string.Empty;
		public static string getComma() => string.Empty;
		public static string getEmptyString() => string.Empty;
		public static string getInclude() => string.Empty;
		public static string getIncludeClosedFalse() => string.Empty;
		public static string getIncludeClosedTrue() => string.Empty;
		public static string getJsonBytes() => string.Empty;
		public static string getLeftCurly() => string.Empty;
		public static string getString_Empty() => string.Empty;
		public static string getTimeActivityCategoryJson() => string.Empty;
		public static string getTrustAccountHeaderKey() => string.Empty;
		public static string getTrustAccountListOurl() => string.Empty;
		public static string getUserListContactOurl() => string.Empty;
		public static string getUserListFilter() => string.Empty;
		public static string getXMLHttpRequest() => string.Empty;
		public static string getXRequestedWith() => string.Empty;
	}

	/// <summary>
	/// Every const here is set with nameof, so the compiler fixes each value to its identifier's
	/// spelling. Renaming a member with a refactoring tool therefore also changes the string it
	/// holds.
	/// </summary>
	internal static class API
	{
		/// <summary>
		/// API.EndDate and Strings.EndDate hold the same text, so a key written with either one
		/// matches the other.
		/// </summary>
		public const string EndDate = nameof(EndDate);
		/// <summary>
		/// False and True differ from Constants.FALSE only in case. An ordinal comparison tells
		/// False and FALSE apart, while OrdinalIgnoreCase treats them as equal.
		/// </summary>
		public const string False = nameof(False);
		public const string IncludeBilled = nameof(IncludeBilled);
		public const string IncludeOverdue = nameof(IncludeOverdue);
		public const string IncludePaidInFull = nameof(IncludePaidInFull);
		public const string IncludeUnpaid = nameof(IncludeUnpaid);
		public const string IncludeVoided = nameof(IncludeVoided);
		public const string MatterId = nameof(MatterId);
		public const string MatterStatus = nameof(MatterStatus);
		public const string Paged = nameof(Paged);
		public const string ResultsPerPage = nameof(ResultsPerPage);
		public const string StartDate = nameof(StartDate);
		public const string StartingIndex = nameof(StartingIndex);
		public const string TimeActivityCategories = nameof(TimeActivityCategories);
		public const string True = nameof(True);
		public const string UserId = nameof(UserId);

		/// <summary>
		/// Inside API this nested class hides System.DateTimeOffset, so any code added to API must
		/// write System.DateTimeOffset to reach the system type.
		/// </summary>
		public static class DateTimeOffset
		{
			public const string InvariantFormat = nameof(InvariantFormat);
		}
	}

	internal static class c
	{
		public const string Get_ContactCustomFieldDefinition_RelativePath = nameof(Get_ContactCustomFieldDefinition_RelativePath);
		public const string Get_ContactRole_Admin_RelativePath = nameof(Get_ContactRole_Admin_RelativePath);
		public const string Get_ContactRole_Other_RelativePath = nameof(Get_ContactRole_Other_RelativePath);
		public const string Get_Contact_ById_RelativePath = nameof(Get_Contact_ById_RelativePath);
		public const string Get_MatterCustomFieldDefinition_RelativePath = nameof(Get_MatterCustomFieldDefinition_RelativePath);
		public const string Get_TextSnippet_List_RelativePath = nameof(Get_TextSnippet_List_RelativePath);
		public const string Post_Contacts_List_RelativePath = nameof(Post_Contacts_List_RelativePath);
		/// <summary>
		/// As const strings, these can be joined with + into another constant, for example
		/// c.Get_Contact_ById_RelativePath + c.QuerystringParam_Sort, which the compiler folds into
		/// one string.
		/// </summary>
		public const string QuerystringParam_IndexOfFirstResult = nameof(QuerystringParam_IndexOfFirstResult);
		public const string QuerystringParam_ResultsPerPage = nameof(QuerystringParam_ResultsPerPage);
		public const string QuerystringParam_Sort = nameof(QuerystringParam_Sort);
		public const string QuerystringParam_Type = nameof(QuerystringParam_Type);
	}

	internal static class Strings
	{
		public const string CalendarEntriesScheduleEvents = nameof(CalendarEntriesScheduleEvents);
		public const string Calendars = nameof(Calendars);
		public const string Client_AccountTypes = nameof(Client_AccountTypes);
		public const string EndDate = nameof(EndDate);
		public const string HideOccurrences = nameof(HideOccurrences);
		public const string Matter = nameof(Matter);
		public const string OmitRecurrenceInstances = nameof(OmitRecurrenceInstances);
		public const string StartDate = nameof(StartDate);
		public const string UserFilters = nameof(UserFilters);
	}

	/// <summary>
	/// This class is public, unlike the internal tables beside it, so other assemblies can read
	/// these constants. C# copies a const value into each caller at compile time, so a changed
	/// value reaches those assemblies only when they are rebuilt.
	/// </summary>
	public static class Constants
	{
		public const string Client_Employee = nameof(Client_Employee);
		public const string FALSE = nameof(FALSE);
		public const string Null = nameof(Null);

		public static class Variables
		{
		}
	}

	/// <summary>
	/// Literals.Null and Constants.Null both hold the four-letter text Null, not a null reference.
	/// A null check on either is false, and the two compare equal.
	/// </summary>
	internal static class Literals
	{
		public const string Null = nameof(Null);
		public const string Results = nameof(Results);
	}

	internal static class FirmCentralApiInfo
	{
		public const string ContactApiAddress = nameof(ContactApiAddress);
		public const string EmptyString = nameof(EmptyString);
		public const string MatterApiAddress = nameof(MatterApiAddress);
	}

	internal static class FirmCentralApiConstants
	{
		public const string MatterRelatedUserApiAddress_Format = nameof(MatterRelatedUserApiAddress_Format);
	}

	internal static class ResourceNames
	{
		public const string Matters_ResourceByMatterIdRelatedContactFormat = nameof(Matters_ResourceByMatterIdRelatedContactFormat);
		public const string Notes_ResourceByMatterFormat = nameof(Notes_ResourceByMatterFormat);
	}

	internal static class AuthenticatorNames
	{
		public const string LoginRelativeUri = nameof(LoginRelativeUri);
		public const string PasswordField = nameof(PasswordField);
		public const string UserNameField = nameof(UserNameField);
	}

	internal static class AuthorizationMethod
	{
		/// <summary>
		/// Bearer holds the same text as the scheme name that the HTTP Authorization header uses
		/// for bearer tokens. It can therefore prefix a token as Bearer, a space and the token.
		/// </summary>
		public const string Bearer = nameof(Bearer);
	}

	internal static class ApiClientNomenclature
	{
		public static class FirmCentralApi
		{
			public const string CobaltAjaxToken_FromHtml_Pattern = nameof(CobaltAjaxToken_FromHtml_Pattern);
			public const string Startpage_Uri = nameof(Startpage_Uri);
		}
	}

	/// <summary>
	/// ApiClientNomenclature and ApiClientAnagram each nest a class named FirmCentralApi, so
	/// references name the outer class to pick one, as ApiClientAnagram.FirmCentralApi.BaseAddress.
	/// </summary>
	internal static class ApiClientAnagram
	{
		public static class FirmCentralApi
		{
			public const string BaseAddress = nameof(BaseAddress);
			public const string HomeRelativeUri = nameof(HomeRelativeUri);
		}
	}

	public partial class ApiClient
	{
		/// <summary>
		/// Because this class is nested in the partial ApiClient, the client's other parts can call
		/// it simply Uris, while other types in this assembly write ApiClient.Uris.
		/// </summary>
		internal static class Uris
		{
			public const string FolderId_Name = nameof(FolderId_Name);
			public const string FolderType_Name = nameof(FolderType_Name);
			public const string Filter_Name = nameof(Filter_Name);
			public const string IsMatterOpen_Name = nameof(IsMatterOpen_Name);
			public const string ResultsPerPage_Name = nameof(ResultsPerPage_Name);
			public const string Sort_Name = nameof(Sort_Name);
			public const string StartIndex_Name = nameof(StartIndex_Name);

			/// <summary>
			/// Unlike the constants above, these four are methods, so callers write Uris.General()
			/// with parentheses. Their text cannot feed a const, a case label or an attribute
			/// argument.
			/// </summary>
			public static string FolderContentAsync() => nameof(FolderContentAsync);
			public static string General() => nameof(General);
			public static string GeneralLedgerAccounts() => nameof(GeneralLedgerAccounts);
			public static string GeneralLedgerAsync() => nameof(GeneralLedgerAsync);
		}
	}

	public partial class Endpoint
	{
		/// <summary>
		/// These constants are protected, so only Endpoint's partial parts and classes derived from
		/// Endpoint can use them, by simple name inside that hierarchy.
		/// </summary>
		protected const string FilterParameterName = nameof(FilterParameterName);
		protected const string FiltersParameterName = nameof(FiltersParameterName);
		protected const string GetPagedTasksV2ListPageRelativeUri = nameof(GetPagedTasksV2ListPageRelativeUri);
		protected const string LIST_REQUEST_PARAM_CLIENT_GROUP_SORT = nameof(LIST_REQUEST_PARAM_CLIENT_GROUP_SORT);
		protected const string LIST_REQUEST_PARAM_CLIENT_GROUP_TYPE = nameof(LIST_REQUEST_PARAM_CLIENT_GROUP_TYPE);
		protected const string LIST_REQUEST_PARAM_RESULTS_PER_PAGE = nameof(LIST_REQUEST_PARAM_RESULTS_PER_PAGE);
		protected const string LIST_REQUEST_PARAM_START_INDEX = nameof(LIST_REQUEST_PARAM_START_INDEX);
		protected const string LIST_REQUEST_URI = nameof(LIST_REQUEST_URI);
		protected const string MatterIdParameterName = nameof(MatterIdParameterName);
		protected const string MatterRelativeUri = nameof(MatterRelativeUri);
		protected const string MattersPageRelativeUri = nameof(MattersPageRelativeUri);
		protected const string MatterTypeParameterName = nameof(MatterTypeParameterName);
		protected const string MinResultsPerPageParameterName = nameof(MinResultsPerPageParameterName);
		protected const string SortOptionsParameterName = nameof(SortOptionsParameterName);
		protected const string StartIndexParameterName = nameof(StartIndexParameterName);
	}

	public partial class CalendarEntryEndpoint
	{
		/// <summary>
		/// Inside CalendarEntryEndpoint this private nested Uri hides System.Uri, so code there
		/// that needs the system type must write System.Uri.
		/// </summary>
		private static class Uri
		{
			public const string FullDateFormat = nameof(FullDateFormat);
		}
	}
}
