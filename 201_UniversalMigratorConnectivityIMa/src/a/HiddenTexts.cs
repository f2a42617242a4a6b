// Stand-ins for the hidden text tables of the iManage Work client: the path segments (c), the profile
// field names and messages (a.di), the web and sign-in addresses (WebAddresses, NamedEndpoints,
// NamedQueries, NamedValues), the argument names (ArgRequests, the argument requests' accessors), the
// route pieces of the endpoints, the search separator, the keys named only for their names
// (NameValuePairs, FolderField, …), the user and group keys (Text), the error codes (ErrorJsons) and
// the custom field names (Customs). Their text is not in this repository: each constant or property
// gives its own name, each accessor method gives string.Empty. Nothing here is decoded.
namespace a
{
	/// <summary>
	/// Declares the text the client of this namespace builds its requests from: path segments, user
	/// and group keys, argument names, query keys, grant and token values, and endpoint route
	/// pieces. Constants and properties return their own identifier through nameof, while the
	/// methods of di and EnumerableExtensions_Class return string.Empty. NamedQuery is the only
	/// type with behavior, pairing a query key with a value. Nothing here keeps mutable state.
	/// </summary>
	internal static class c
	{
		/// <summary>
		/// Lower-case path segment names; each value equals its identifier, e.g. documents is
		/// "documents".
		/// </summary>
		public const string customers = nameof(customers);
		public const string departments = nameof(departments);
		public const string documents = nameof(documents);
		public const string features = nameof(features);
		public const string files = nameof(files);
		public const string folders = nameof(folders);
		public const string groups = nameof(groups);
		public const string history = nameof(history);
		public const string init = nameof(init);
		public const string libraries = nameof(libraries);
		public const string members = nameof(members);
		public const string settings = nameof(settings);
		public const string users = nameof(users);
		public const string versions = nameof(versions);
	}

	/// <summary>
	/// Holds only parameterless static methods, each returning string.Empty on every call. Because
	/// they are methods, their results cannot be used where a constant is required.
	/// </summary>
	internal static class di
	{
		public static string bhe() => string.Empty;
		public static string bhl() => string.Empty;
		public static string bot() => string.Empty;
		public static string bpf() => string.Empty;
		public static string bpg() => string.Empty;
		public static string bph() => string.Empty;
		public static string bpi() => string.Empty;
		public static string bpj() => string.Empty;
		public static string bpk() => string.Empty;
		public static string bpl() => string.Empty;
		public static string bpm() => string.Empty;
		public static string bpn() => string.Empty;
		public static string bpo() => string.Empty;
		public static string bpp() => string.Empty;
		public static string bpq() => string.Empty;
		public static string bpr() => string.Empty;
		public static string bps() => string.Empty;
		public static string bpt() => string.Empty;
		public static string bpu() => string.Empty;
		public static string bpv() => string.Empty;
		public static string bpw() => string.Empty;
		public static string bpx() => string.Empty;
		public static string bpy() => string.Empty;
		public static string bpz() => string.Empty;
		public static string bqa() => string.Empty;
		public static string bqb() => string.Empty;
		public static string bqc() => string.Empty;
		public static string bqd() => string.Empty;
		public static string bqe() => string.Empty;
		public static string bqf() => string.Empty;
		public static string bqg() => string.Empty;
		public static string bqh() => string.Empty;
		public static string bqi() => string.Empty;
		public static string bqj() => string.Empty;
		public static string bqk() => string.Empty;
		public static string bql() => string.Empty;
		public static string bqm() => string.Empty;
		public static string bqn() => string.Empty;
		public static string bqo() => string.Empty;
		public static string bqp() => string.Empty;
		public static string bqq() => string.Empty;
		public static string bqr() => string.Empty;
		public static string bqs() => string.Empty;
		public static string bqt() => string.Empty;
		public static string bqu() => string.Empty;
		public static string bqv() => string.Empty;
	}

	internal static class x
	{
		/// <summary>
		/// The value is the text "emptyString", not an empty string, so
		/// string.IsNullOrEmpty(x.emptyString) is false.
		/// </summary>
		public const string emptyString = nameof(emptyString);
	}
}

namespace System.Collections.Generic
{
	/// <summary>
	/// Declared in System.Collections.Generic, so every file of this assembly that imports that
	/// namespace can name this class without a further using. Its methods, like those of di, return
	/// string.Empty.
	/// </summary>
	internal static class EnumerableExtensions_Class
	{
		public static string mptbx() => string.Empty;
		public static string mptby() => string.Empty;
		public static string mptbz() => string.Empty;
		public static string mptca() => string.Empty;
		public static string mptcb() => string.Empty;
		public static string rsan() => string.Empty;
		public static string rsao() => string.Empty;
		public static string rsap() => string.Empty;
		public static string rsaq() => string.Empty;
		public static string rsar() => string.Empty;
		public static string rsas() => string.Empty;
		public static string rsat() => string.Empty;
		public static string rsau() => string.Empty;
		public static string rsav() => string.Empty;
		public static string rsaw() => string.Empty;
	}
}

namespace UniversalMigrator.Connectivity.IManageWork
{
	/// <summary>
	/// These are get-only properties, not constants: each get returns the literal of its name, e.g.
	/// Text.UserIdEx is "UserIdEx", but none can appear in a case label or attribute.
	/// </summary>
	internal static class Text
	{
		public static string Action => nameof(Action);
		public static string AddValue => nameof(AddValue);
		public static string Admin => nameof(Admin);
		public static string AllowLogon => nameof(AllowLogon);
		public static string Data => nameof(Data);
		public static string DataType => nameof(DataType);
		public static string DeleteValue => nameof(DeleteValue);
		public static string DistinguishedName => nameof(DistinguishedName);
		public static string Email => nameof(Email);
		public static string Enabled => nameof(Enabled);
		public static string FileSite => nameof(FileSite);
		public static string ForcePasswordChange => nameof(ForcePasswordChange);
		public static string FullName => nameof(FullName);
		public static string GroupDomain => nameof(GroupDomain);
		public static string GroupNos => nameof(GroupNos);
		public static string Id => nameof(Id);
		public static string IsExternal => nameof(IsExternal);
		public static string Location => nameof(Location);
		public static string PasswordNeverExpire => nameof(PasswordNeverExpire);
		public static string PreferredLibrary => nameof(PreferredLibrary);
		public static string RoleAlias => nameof(RoleAlias);
		public static string SSID => nameof(SSID);
		public static string SyncId => nameof(SyncId);
		public static string UserIdEx => nameof(UserIdEx);
		public static string UserPassword => nameof(UserPassword);
		public static string UsersValue => nameof(UsersValue);
	}

	public static partial class ErrorJsons
	{
		/// <summary>
		/// Private, so only code in the declarations of the partial class ErrorJsons can read these
		/// three names.
		/// </summary>
		private static string ACCESS_DENIED => nameof(ACCESS_DENIED);
		private static string NEW_REPO_ACCESS_ERROR_MSG => nameof(NEW_REPO_ACCESS_ERROR_MSG);
		private static string NEW_REPO_OTHER_ERROR_MSG => nameof(NEW_REPO_OTHER_ERROR_MSG);
	}

	public static partial class Customs
	{
		/// <summary>
		/// baw and avb are private, with values "baw" and "avb", so only members of the partial
		/// class Customs can reach them.
		/// </summary>
		private static string baw => nameof(baw);
		private static string avb => nameof(avb);
	}

	public static partial class NameValuePairs
	{
		/// <summary>
		/// A private constant: code outside the partial declarations of NameValuePairs cannot use
		/// it.
		/// </summary>
		private const string SubClass = nameof(SubClass);
	}

	internal static class FolderField
	{
		/// <summary>
		/// Both values equal their identifiers, "IsOptional" and "CanBeRenamed".
		/// </summary>
		public const string IsOptional = nameof(IsOptional);
		public const string CanBeRenamed = nameof(CanBeRenamed);
	}

	internal static class CabinetMigrationSettings
	{
		public const string DefaultSecurity = nameof(DefaultSecurity);
	}

	internal static class BasicFieldCreate
	{
		/// <summary>
		/// BasicFieldCreate.EmailFormat and MailSettingsJson.EmailFormat are different constants
		/// with the equal value "EmailFormat", so comparing them gives true.
		/// </summary>
		public const string EmailFormat = nameof(EmailFormat);
	}

	internal static class MailSettingsJson
	{
		public const string EmailFormat = nameof(EmailFormat);
	}

	public static partial class Search
	{
		/// <summary>
		/// Initialized once and returned on every get. Its value is "And" with no surrounding
		/// spaces, so joining terms with it needs separators from the caller.
		/// </summary>
		public static string And { get; } = nameof(And);
	}

	public static partial class ArgRequests
	{
		/// <summary>
		/// Values keep the upper case of the identifiers, e.g. LIMIT is "LIMIT".
		/// </summary>
		public const string OFFSET = nameof(OFFSET);
		public const string LIMIT = nameof(LIMIT);
		public const string TOTAL = nameof(TOTAL);
		public const string ROLES = nameof(ROLES);
	}

	internal static class WebAddresses
	{
		/// <summary>
		/// Base and the path names are separate constants, and nothing here joins them, so a full
		/// address must be assembled by the caller.
		/// </summary>
		public const string Base = nameof(Base);
		public const string CustomIdPath = nameof(CustomIdPath);
		public const string CustomIndexPath = nameof(CustomIndexPath);
		public const string CustomPath = nameof(CustomPath);
		public const string CustomSubIndexPath = nameof(CustomSubIndexPath);
		public const string DocumentCategoryPath = nameof(DocumentCategoryPath);
		public const string DocumentFilePath = nameof(DocumentFilePath);
		public const string DocumentFolderIdPath = nameof(DocumentFolderIdPath);
		public const string DocumentFolderPath = nameof(DocumentFolderPath);
		public const string DocumentSubCategoryPath = nameof(DocumentSubCategoryPath);
		public const string DocumentTypePath = nameof(DocumentTypePath);
		public const string LibraryGroupPath = nameof(LibraryGroupPath);
		public const string LibraryUserPath = nameof(LibraryUserPath);
		public const string WorkspaceIdPath = nameof(WorkspaceIdPath);
	}

	internal static class NamedEndpoints
	{
		public static class Access
		{
			/// <summary>
			/// Authorize here and GrantType.Authorize below are separate constants with the same
			/// value "Authorize".
			/// </summary>
			public const string Authorize = nameof(Authorize);
			public const string Token = nameof(Token);
		}
	}

	internal static class NamedValues
	{
		public static class GrantType
		{
			/// <summary>
			/// GrantType.Password and Token.Password share the value "Password"; only the class
			/// written distinguishes them.
			/// </summary>
			public const string ID = nameof(ID);
			public const string Password = nameof(Password);
			public const string Refresh = nameof(Refresh);
			public const string Authorize = nameof(Authorize);
		}

		public static class Token
		{
			public const string Username = nameof(Username);
			public const string Password = nameof(Password);
			public const string Code = nameof(Code);
		}
	}

	/// <summary>
	/// A query key of the sign-in address; With pairs it with its value.
	/// </summary>
	internal sealed record NamedQuery(string Name)
	{
		/// <summary>
		/// Returns a tuple of this key's Name and the given Value with no encoding or checks, e.g.
		/// NamedQueries.Application.Key.With("k1") gives ("Key", "k1"). As a record, two NamedQuery
		/// values with the same Name compare equal.
		/// </summary>
		public (string Name, string Value) With(string Value) => (Name, Value);
	}

	internal static class NamedQueries
	{
		/// <summary>
		/// Each NamedQuery here is created once, and the same instance is returned on every get.
		/// </summary>
		public static NamedQuery ResponseType { get; } = new(nameof(ResponseType));

		public static class Application
		{
			public static NamedQuery Key { get; } = new(nameof(Key));
			public static NamedQuery Scope { get; } = new(nameof(Scope));
			public static NamedQuery RedirectUri { get; } = new(nameof(RedirectUri));
			public static NamedQuery State { get; } = new(nameof(State));
		}
	}

	public abstract partial class Endpoint
	{
		/// <summary>
		/// Protected constants, visible to Endpoint and to classes derived from it.
		/// </summary>
		protected const string WORK = nameof(WORK);
		protected const string SECURECD = nameof(SECURECD);
		protected const string API = nameof(API);
	}

	public partial class SecurityEndpoint
	{
		/// <summary>
		/// Private route pieces whose values keep the leading underscore, e.g. _library is
		/// "_library". Only SecurityEndpoint's own declarations can use them.
		/// </summary>
		private const string _prefix = nameof(_prefix);
		private const string _library = nameof(_library);
		private const string _document = nameof(_document);
		private const string _folder = nameof(_folder);
		private const string _workspace = nameof(_workspace);
		private const string _postfix = nameof(_postfix);
	}

	public partial class UserEndpoint
	{
		/// <summary>
		/// These follow the pattern of SecurityEndpoint: they are private, with values such as
		/// "_me" and "_session".
		/// </summary>
		private const string _api = nameof(_api);
		private const string _session = nameof(_session);
		private const string _customers = nameof(_customers);
		private const string _me = nameof(_me);
	}
}
