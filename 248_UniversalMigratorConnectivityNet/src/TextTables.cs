// The text of these tables (the service's paths, query and form keys, field names, id notations and
// messages) is not in this repository: each constant or property gives its own name. EmptyString, Empty
// and Defaults.Text are the empty default of the string members that start with them, as their
// neighbours start with string.Empty (AttributeOptionJson) and a blank cabinet id means every cabinet
// (ApiClient.AllCabinets).

namespace UniversalMigrator.Connectivity.NetDocuments
{
	/// <summary>
	/// Imported into every file of this part (the project's static using).
	/// </summary>
	public static class StringConstants
	{
		/// <summary>
		/// EmptyString and Empty are const, unlike the static readonly string.Empty, so they can
		/// appear in attribute arguments, switch case labels and default parameter values.
		/// </summary>
		public const string EmptyString = "";
		public const string Empty = "";
		/// <summary>
		/// Holds text, not a null reference; code comparing against it compares strings and never
		/// matches an actual null.
		/// </summary>
		public const string Null = nameof(Null);

		/// <summary>
		/// The notation constants sit directly in StringConstants, so with the static using they
		/// are reachable by bare name in every importing file.
		/// </summary>
		public const string ColonNotation = nameof(ColonNotation);
		public const string SlashNotation = nameof(SlashNotation);
		public const string PipeNotation = nameof(PipeNotation);
		public const string CurrentMetadataSuffix = nameof(CurrentMetadataSuffix);
		public const string WorkspaceNotation = nameof(WorkspaceNotation);
		public const string FolderNotation = nameof(FolderNotation);
		public const string CollabSpaceNotation = nameof(CollabSpaceNotation);
		/// <summary>
		/// The Builder and Runner pair hold different texts, each equal to its full identifier
		/// including the suffix after the underscore.
		/// </summary>
		public const string PatternBuilderNotation_Builder = nameof(PatternBuilderNotation_Builder);
		public const string PatternBuilderNotation_Runner = nameof(PatternBuilderNotation_Runner);

		public const string AttributesUriStem = nameof(AttributesUriStem);

		public const string CabinetsId = nameof(CabinetsId);
		public const string NoCabinet = nameof(NoCabinet);
		public const string SearchName = nameof(SearchName);
		/// <summary>
		/// These lower-case identifiers keep their case in their values because nameof returns the
		/// identifier as written; renaming one to match C# style would change the text it produces.
		/// </summary>
		public const string cabinet = nameof(cabinet);
		public const string search = nameof(search);
		public const string countTotal = nameof(countTotal);
		public const string q = nameof(q);
		public const string pageSize = nameof(pageSize);
		public const string profile = nameof(profile);
		public const string skip = nameof(skip);
		public const string select = nameof(select);
		public const string nl = nameof(nl);

		/// <summary>
		/// Defaults.Text is a const string, while Text just below is a nested class; in importing
		/// files the bare name Text means the class, and the default is reached as Defaults.Text.
		/// </summary>
		public static class Defaults
		{
			public const string Text = "";
		}

		public static class Text
		{
			/// <summary>
			/// Members are sorted in ordinal order, so the upper-case IN1, Username, Userpassword
			/// and XT come before all the lower-case ones.
			/// </summary>
			public const string IN1 = nameof(IN1);
			public const string Username = nameof(Username);
			public const string Userpassword = nameof(Userpassword);
			public const string XT = nameof(XT);
			public const string all = nameof(all);
			public const string client_id = nameof(client_id);
			public const string code = nameof(code);
			public const string document_delete = nameof(document_delete);
			public const string edit = nameof(edit);
			public const string error = nameof(error);
			public const string organize = nameof(organize);
			public const string read = nameof(read);
			public const string redirect_uri = nameof(redirect_uri);
			public const string response_type = nameof(response_type);
			public const string scope = nameof(scope);
			public const string state = nameof(state);
		}

		public static class Punctuation
		{
			public const string AggregateAndDelimiter = nameof(AggregateAndDelimiter);
			public const string AggregateOrDelimiter = nameof(AggregateOrDelimiter);
			public const string ConditionalNotString = nameof(ConditionalNotString);
			public const string DateDelimiter = nameof(DateDelimiter);
			public const string DateNow = nameof(DateNow);
			public const string WildcardExactMatch = nameof(WildcardExactMatch);
			public const string WildcardMany = nameof(WildcardMany);
			public const string WildcardOne = nameof(WildcardOne);
		}

		public static class Paths
		{
			public const string Attributes = nameof(Attributes);
			public const string Contents = nameof(Contents);
			public const string ContentsQuery = nameof(ContentsQuery);
			public const string Overview = nameof(Overview);
			public const string V1_Cabinet = nameof(V1_Cabinet);
			public const string V1_Container = nameof(V1_Container);
			public const string V1_ContainerChildren = nameof(V1_ContainerChildren);
			public const string V1_ContainerCreate = nameof(V1_ContainerCreate);
			public const string V1_ContainerItem = nameof(V1_ContainerItem);
		}

		public static class CabinetApi
		{
			public const string V4 = nameof(V4);
		}

		/// <summary>
		/// AttributeEndpoint.Add and V1Actions.Add both equal "Add", as do the two Remove
		/// constants, so a string comparison cannot tell which group a value came from.
		/// </summary>
		public static class AttributeEndpoint
		{
			public const string Add = nameof(Add);
			public const string Remove = nameof(Remove);
		}

		/// <summary>
		/// SystemAttributeDefinitions.ClassId and Filter.ClassId hold the same text for the same
		/// reason.
		/// </summary>
		public static class SystemAttributeDefinitions
		{
			public const string ClassId = nameof(ClassId);
		}

		/// <summary>
		/// Sorted in ordinal order, where capitals come before lower case, so CreateTime precedes
		/// CreatedBy and SIdx precedes Size. Filter.Name and Filter.EnvId hold the same text as
		/// V1Select.Name and V1Select.EnvId.
		/// </summary>
		public static class Filter
		{
			public const string A51Bookmarked = nameof(A51Bookmarked);
			public const string CabinetId = nameof(CabinetId);
			public const string ClassId = nameof(ClassId);
			public const string ClassName = nameof(ClassName);
			public const string CreateTime = nameof(CreateTime);
			public const string CreatedBy = nameof(CreatedBy);
			public const string EnvId = nameof(EnvId);
			public const string Extension = nameof(Extension);
			public const string Id = nameof(Id);
			public const string IndexTime = nameof(IndexTime);
			public const string IsCitation = nameof(IsCitation);
			public const string IsFile = nameof(IsFile);
			public const string IsInCabinet = nameof(IsInCabinet);
			public const string IsInWorkspace = nameof(IsInWorkspace);
			public const string IsWorkspace = nameof(IsWorkspace);
			public const string LastIndexTime = nameof(LastIndexTime);
			public const string Locked = nameof(Locked);
			public const string MimeType = nameof(MimeType);
			public const string ModifiedBy = nameof(ModifiedBy);
			public const string ModifiedTime = nameof(ModifiedTime);
			public const string Name = nameof(Name);
			public const string OriginalId = nameof(OriginalId);
			public const string Parent = nameof(Parent);
			public const string Profile = nameof(Profile);
			public const string SIdx = nameof(SIdx);
			public const string Size = nameof(Size);
			public const string SortOrder = nameof(SortOrder);
			public const string Version = nameof(Version);
		}

		public static class V1Select
		{
			public const string CustomId = nameof(CustomId);
			public const string Description = nameof(Description);
			public const string EnvId = nameof(EnvId);
			public const string Name = nameof(Name);
			public const string Sanitize = nameof(Sanitize);
		}

		public static class V1Parameters
		{
			public const string Action = nameof(Action);
			public const string InheritAct = nameof(InheritAct);
			public const string InheritProfile = nameof(InheritProfile);
			public const string Priority = nameof(Priority);
		}

		/// <summary>
		/// Despite the group name, EmptyAlternative holds non-empty text, unlike EmptyString, Empty
		/// and Defaults.Text.
		/// </summary>
		public static class V1StringDefaults
		{
			public const string EmptyAlternative = nameof(EmptyAlternative);
		}

		public static class V1Editables
		{
			public const string Children = nameof(Children);
		}

		public static class V1Actions
		{
			public const string Add = nameof(Add);
			public const string Remove = nameof(Remove);
		}

		public static class V1DeleteMethods
		{
			public const string Delete = nameof(Delete);
			public const string Destroy = nameof(Destroy);
			public const string SavePurge = nameof(SavePurge);
		}

		/// <summary>
		/// V2Parameters.Filter is a string constant unrelated to the Filter class above; the
		/// qualified name decides which one is meant.
		/// </summary>
		public static class V2Parameters
		{
			public const string EvaluationModel = nameof(EvaluationModel);
			public const string Filter = nameof(Filter);
			public const string IncludeOrExclude = nameof(IncludeOrExclude);
			public const string Select = nameof(Select);
			public const string SkipToken = nameof(SkipToken);
			public const string Top = nameof(Top);
		}

		public static class V2FilterParameters
		{
			public const string Exclude = nameof(Exclude);
			public const string Include = nameof(Include);
		}

		public static class V2PartialParameters
		{
			public const string Partial = nameof(Partial);
		}
	}

	public static class NetDocumentsStaticText
	{
		public const string FileTooBigException_1 = nameof(FileTooBigException_1);
		public const string FileTooBigException_2 = nameof(FileTooBigException_2);
		/// <summary>
		/// The two RedirectUrilocalhost constants hold different texts, so a value equal to one
		/// never equals the other.
		/// </summary>
		public const string RedirectUrilocalhost = nameof(RedirectUrilocalhost);
		public const string RedirectUrilocalhostAndSlash = nameof(RedirectUrilocalhostAndSlash);
	}

	/// <summary>
	/// Six of these keys reappear without their IDS_ prefix as JsonKeys names (Administer,
	/// CabDefault, Edit, NoAccess, Share, View), and IDS_CSVSeparator reappears as
	/// ResourceExtensions.CSVSeparator; their texts differ by exactly that prefix.
	/// </summary>
	public static class TextResources
	{
		public const string IDS_Administer = nameof(IDS_Administer);
		public const string IDS_CSVSeparator = nameof(IDS_CSVSeparator);
		public const string IDS_CabDefault = nameof(IDS_CabDefault);
		public const string IDS_Edit = nameof(IDS_Edit);
		public const string IDS_NoAccess = nameof(IDS_NoAccess);
		public const string IDS_PermissionJson = nameof(IDS_PermissionJson);
		public const string IDS_Share = nameof(IDS_Share);
		public const string IDS_SpaceSeparator = nameof(IDS_SpaceSeparator);
		public const string IDS_Type_Administer = nameof(IDS_Type_Administer);
		public const string IDS_Type_Edit = nameof(IDS_Type_Edit);
		public const string IDS_Type_Share = nameof(IDS_Type_Share);
		public const string IDS_Type_View = nameof(IDS_Type_View);
		public const string IDS_View = nameof(IDS_View);
		public const string IDS_WorkspaceListRequest = nameof(IDS_WorkspaceListRequest);
	}

	public partial record AuthResponseJson
	{
		/// <summary>
		/// Const members are static, so System.Text.Json never writes or reads them as properties
		/// of the record, and they add no fields to its equality.
		/// </summary>
		public const string GrantTypeKey = nameof(GrantTypeKey);
		public const string AuthorizationCode = nameof(AuthorizationCode);
		public const string CodeKey = nameof(CodeKey);
		public const string RedirectKey = nameof(RedirectKey);
		public const string RefreshTokenKey = nameof(RefreshTokenKey);
	}

	public partial class CabinetEndpoint
	{
		public const string Cabinets = nameof(Cabinets);
	}

	public partial class SystemInfoEndpoint
	{
		/// <summary>
		/// The initializer builds one SystemInfoPaths per endpoint instance before any constructor
		/// body runs; with no setter, it cannot be swapped later, even from derived classes.
		/// </summary>
		protected SystemInfoPaths ApiEndpoints { get; } = new();

		/// <summary>
		/// These are get-only properties, not constants: each is assigned once per instance by its
		/// initializer at construction, and derived classes can read but never assign them. Because
		/// they are properties, they cannot appear in attributes or case labels the way the consts
		/// above can.
		/// </summary>
		protected string ProfileAttributeProhibitedString { get; } = nameof(ProfileAttributeProhibitedString);
		protected string ProfileAttributeReplacement { get; } = nameof(ProfileAttributeReplacement);
		protected string DocumentNameProhibitedString { get; } = nameof(DocumentNameProhibitedString);
		protected string DocumentNameBadValue { get; } = nameof(DocumentNameBadValue);
		protected string DocumentNameReplacement { get; } = nameof(DocumentNameReplacement);
		protected string BadStringToken { get; } = nameof(BadStringToken);
		protected string ColonReplacement { get; } = nameof(ColonReplacement);
		protected string Colon2Replacement { get; } = nameof(Colon2Replacement);
		protected string SpecificChar4617 { get; } = nameof(SpecificChar4617);
		protected string SpecificChar65533 { get; } = nameof(SpecificChar65533);
		protected string DashReplacement { get; } = nameof(DashReplacement);
		protected string FileNameBadValue { get; } = nameof(FileNameBadValue);
		protected string FileNameReplacement { get; } = nameof(FileNameReplacement);
		protected string SlashReplacementV { get; } = nameof(SlashReplacementV);
		protected string SlashReplacementF { get; } = nameof(SlashReplacementF);
		protected string RealSlashNeedsScaping { get; } = nameof(RealSlashNeedsScaping);
		protected string SlashReplacement { get; } = nameof(SlashReplacement);

		/// <summary>
		/// Sealed and protected: only SystemInfoEndpoint and its derived classes can name it, and
		/// nothing can subclass it to alter V3SystemInfoApiUrl.
		/// </summary>
		protected sealed class SystemInfoPaths
		{
			public string V3SystemInfoApiUrl { get; } = nameof(V3SystemInfoApiUrl);
		}
	}
}

namespace System.Text.Json.Linq.Serialization
{
	/// <summary>
	/// Each member repeats a TextResources key without its IDS_ prefix; keep both lists in step
	/// when adding a key.
	/// </summary>
	public static class JsonKeys
	{
		public const string Administer = nameof(Administer);
		public const string CabDefault = nameof(CabDefault);
		public const string Edit = nameof(Edit);
		public const string NoAccess = nameof(NoAccess);
		public const string ProfileAttributes = nameof(ProfileAttributes);
		public const string SearchFilter = nameof(SearchFilter);
		public const string SearchOrder = nameof(SearchOrder);
		public const string SearchOrderField = nameof(SearchOrderField);
		public const string Share = nameof(Share);
		public const string View = nameof(View);
	}
}

namespace System.Threading.Resources
{
	public static class ResourceExtensions
	{
		/// <summary>
		/// Mirrors TextResources.IDS_CSVSeparator without the prefix.
		/// </summary>
		public const string CSVSeparator = nameof(CSVSeparator);
	}
}

namespace Melvirel.Resources
{
	public static class Directory
	{
		/// <summary>
		/// In files that also import System.IO, the bare name Directory is ambiguous between this
		/// class and System.IO.Directory, so it needs a qualified name or alias there. Its value
		/// equals Filter.Extension.
		/// </summary>
		public const string Extension = nameof(Extension);
	}
}
