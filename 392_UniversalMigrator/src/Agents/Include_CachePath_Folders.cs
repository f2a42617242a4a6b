/*
 * Holds the fixed subfolder names for the cache and output areas, which the path records in this
 * namespace read in their JoinPath overrides. GetCachePath joins a root with a subfolder only when
 * caching is enabled and the root is not blank; otherwise it returns an empty string.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Autofac;


using CsvHelper;
using Framework;
using Framework.Errors;

namespace UniversalMigrator.Agents
{
	public static class Include_CachePath_Folders
	{
		
		/// <summary>
		/// Example: (true, "C:\cache", "__LOGS") gives C:\cache\__LOGS on Windows. A false
		/// IsEnabled or a blank Root returns "" without looking at SubFolder.
		/// </summary>
		public static string GetCachePath(bool IsEnabled, string Root, string SubFolder)
		{
			var Value = "";

			if (IsEnabled && Root.IsNotBlank())
			{
				Value = System.IO.Path.Join(Root, SubFolder);
			}

			return Value;
		}
		public static string Filter_Ids_FromCsv_CachePath { get; } = "__CSV_FILTERS";
		public static string Include_DiagnosticContent_CachePath { get; } = "__DIAGNOSTICS";
		public static string Include_DocumentContent_CachePath { get; } = "__DOCS";
		public static string Include_EmailContent_CachePath { get; } = "__EMAILS";
		public static string Include_OutputLog_CachePath { get; } = "__LOGS";
		public static string Include_DocumentContent_HumanPath { get; } = "__DOCS_FOR_HUMANS";
		public static string Authorization_UrlInvoker_CachePath { get; } = "__AUTHORIZATION_PRIVATE_BROWSER";
		public static string Authorization_UserCsv_CachePath { get; } = "__AUTHORIZATION_USERS";
		public static string Authorization_RefreshTokenCsv_CachePath { get; } = "__AUTHORIZATION_REFRESH_TOKENS";
		public static string Authorization_ServiceTokenCsv_CachePath { get; } = "__AUTHORIZATION_SERVICE_TOKENS";
	}
	
}
