using System;
using System.Collections.ObjectModel;

namespace UniversalMigrator.Wpf
{
	public partial class MigrationDataModel
	{
		/// <summary>
		/// Starts as an empty collection. The private setter means only this class can replace it,
		/// so bound views keep the same instance otherwise.
		/// </summary>
		public ObservableCollection<TimeZoneInfo> TimeZones { get; private set; } = new();

		/// <summary>
		/// This is get-only and has no initializer, so only a constructor can assign it. It is null
		/// until then.
		/// </summary>
		public ObservableCollection<string> Target_Path_Template_Options { get; }

		public string Target_Path_Template { get; set; }
		public string Target_Path { get; set; }
		public string Target_ConnectionString { get; set; }
		public bool isTargetIntegratedSecurity { get; set; }
		public bool isBackupEnabled3 { get; set; }
		public bool isLoggingEnabled { get; set; }
		public bool isPreviewEnabled { get; set; }
		public bool isOverwriteEnabled2 { get; set; }
		public string targetPath { get; set; }
		public string sourcePath { get; set; }
		public bool isReportReady { get; set; }
		public string reportPath { get; set; }
		public string logPath { get; set; }
		public bool isLogEnabled { get; set; }
		public string lastError { get; set; }
		public string mappingNote { get; set; }
		public bool isMappingValid { get; set; }
		public string sourcePassword { get; set; }
		public string sourceSchema { get; set; }
		public bool isTargetConnectionSecure { get; set; }
		public bool isSourceConnectionSecure { get; set; }
		/// <summary>
		/// This is get-only, so the connection object is fixed after construction. Only its own
		/// members can change.
		/// </summary>
		public DatabaseConnectionModel targetConnection { get; }
		public DatabaseConnectionModel sourceConnection { get; }
		public bool isEnabled { get; set; }
		public bool isCancelled { get; set; }
		public bool hasErrors { get; set; }
	}
}
