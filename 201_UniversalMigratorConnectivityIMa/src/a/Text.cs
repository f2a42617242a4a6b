// Stand-in for the hidden text table Text that the user and group commands and the scope names read
// by name alone: the original table is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.IManageWork;

internal static class Text
{
	public static string Action => string.Empty;

	public static string AddValue => string.Empty;

	public static string Admin => string.Empty;

	public static string AllowLogon => string.Empty;

	public static string Data => string.Empty;

	public static string DataType => string.Empty;

	public static string DeleteValue => string.Empty;

	public static string DistinguishedName => string.Empty;

	public static string Email => string.Empty;

	public static string Enabled => string.Empty;

	public static string FileSite => string.Empty;

	public static string ForcePasswordChange => string.Empty;

	public static string FullName => string.Empty;

	public static string GroupDomain => string.Empty;

	public static string GroupNos => string.Empty;

	public static string Id => string.Empty;

	public static string IsExternal => string.Empty;

	public static string Location => string.Empty;

	public static string PasswordNeverExpire => string.Empty;

	public static string PreferredLibrary => string.Empty;

	public static string RoleAlias => string.Empty;

	public static string SSID => string.Empty;

	public static string SyncId => string.Empty;

	public static string UserIdEx => string.Empty;

	public static string UserPassword => string.Empty;

	public static string UsersValue => string.Empty;
}
