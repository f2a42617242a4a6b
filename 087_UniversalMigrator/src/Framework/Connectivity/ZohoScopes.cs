/*
 * Lets callers name a Zoho OAuth scope by a nested class path grouped by service and then by
 * resource, for example ZohoScopes.WorkDrive.Files.Read for WorkDrive.files.READ.
 */
namespace Framework.Connectivity;

/// <summary>
/// The OAuth scopes the Zoho sign-in asks for, written the way Zoho names them: service, resource and
/// operation joined with dots.
/// </summary>
internal static class ZohoScopes
{
	public static class WorkDrive
	{
		public static class Teams
		{
			/// <summary>
			/// The text keeps Zoho's spelling, not the class name: Teams becomes the singular team,
			/// while Users keeps users.
			/// </summary>
			public const string Read = "WorkDrive.team.READ";
		}

		public static class Users
		{
			public const string Read = "WorkDrive.users.READ";
		}

		public static class Workspaces
		{
			public const string All = "WorkDrive.workspace.ALL";
			public const string Read = "WorkDrive.workspace.READ";
		}

		public static class Files
		{
			public const string Create = "WorkDrive.files.CREATE";
			public const string Read = "WorkDrive.files.READ";
			public const string Copy = "WorkDrive.files.COPY";
			/// <summary>
			/// This scope sits under Files, yet its text names the collaboration resource, so the
			/// class path and the resource in the scope differ.
			/// </summary>
			public const string CollaborationInvite = "WorkDrive.collaboration.CREATE";
		}
	}

	public static class ZOHO_FILES
	{
		public static class Files
		{
			public const string READ = "ZohoFiles.files.READ";
		}
	}

	public static class ZohoSheet
	{
		/// <summary>
		/// The class name Dataertigation does not appear in the scope text; both of its constants
		/// name the dataAPI resource.
		/// </summary>
		public static class Dataertigation
		{
			public const string CREATE = "ZohoSheet.dataAPI.CREATE";
			public const string READ = "ZohoSheet.dataAPI.READ";
		}

		public static class Workbook
		{
			public const string READ = "ZohoSheet.workbook.READ";
		}

		public static class Worksheet
		{
			public const string READ = "ZohoSheet.worksheet.READ";
			public const string UPDATE = "ZohoSheet.worksheet.UPDATE";
		}

		public static class ToSupport
		{
			public const string FILE_IMPORT = "ZohoSheet.tosupport.FILE_IMPORT";
			public const string DUPLICATE_SHEET = "ZohoSheet.tosupport.DUPLICATE_SHEET";
			public const string RENDER = "ZohoSheet.tosupport.RENDER";
		}
	}
}
