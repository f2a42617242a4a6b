/*
 * Holds the migration wizard's state as plain auto-properties, grouped by wizard concern: source
 * load, target save and source library load progress with their cancellation sources, compaction
 * options, Git status, ad-hoc connections, source and target selection mode, and migration result.
 * Every setter only stores its value, so no property validates input, raises change notification
 * or updates another.
 */
namespace UniversalMigrator.Wpf
{
    /// <summary>
    /// Data model for the migration wizard state.
    /// </summary>
    public partial class MigrationDataModel
    {
        // Step 1: Source load
        public bool IsSourceLoaded { get; set; }
        public string? SourcePath { get; set; }
        public string? SourceDatabaseName { get; set; }
        /// <summary>
        /// A long holds sizes above what an int can represent, such as files over about 2 GB.
        /// </summary>
        public long SourceFileSizeBytes { get; set; }

        // Target save progress info
        public bool IsTargetSaving { get; set; }
        /// <summary>
        /// This token source and the IsTargetSaving and cancellation-requested flags are set
        /// independently; nothing here keeps them consistent.
        /// </summary>
        public SafeCancellationTokenSource? TargetSaveCancellationTokenSource { get; set; }
        public bool IsTargetSaveCancellationRequested { get; set; }

        // Source library load progress info
        public bool IsSourceLibraryLoading { get; set; }
        public SafeCancellationTokenSource? SourceLibraryLoadCancellationTokenSource { get; set; }
        public bool IsSourceLibraryLoadCancellationRequested { get; set; }
		
        public bool CompactBeforeSaving { get; set; }
        public bool CompactAfterSaving { get; set; }
        /// <summary>
        /// Each compaction flag is independent, so VacuumWhenCompacting can be true while both
        /// compact flags are false.
        /// </summary>
        public bool VacuumWhenCompacting { get; set; }

        // Git sync UX state
        public bool SourcePathIsGitRepository { get; set; }
        public string? SourceGitBranch { get; set; }
        public bool SourceGitWorkingTreeDirty { get; set; }
        public string? TargetGitBranch { get; set; }
        public bool TargetGitWorkingTreeDirty { get; set; }
        public bool TargetIsGitRepository { get; set; }
        public bool IsTargetFormatDetected { get; set; }
        public bool SourceGitCommitAfterSaving { get; set; }
        public bool TargetGitCommitAfterSaving { get; set; }
        public bool IsGitStatusRefreshing { get; set; }

        // Ad-hoc connection properties (temporary connections not stored in settings)
        public DatabaseConnectionModel? AdHocSourceConnection { get; set; }
        public DatabaseConnectionModel? AdHocTargetConnection { get; set; }

        // Source selection mode
        public bool IsUsingExistingSource { get; set; }
        /// <summary>
        /// IsUsingExistingSource and IsUsingAdHocSource are separate flags, so setting one does not
        /// clear the other.
        /// </summary>
        public bool IsUsingAdHocSource { get; set; }
        public string? SelectedSourceConnectionName { get; set; }
        public string? SelectedSourceDatabaseName { get; set; }

        // Target selection mode
        public bool IsUsingExistingTarget { get; set; }
        public string? SelectedTargetConnectionName { get; set; }
        public string? SelectedTargetDatabaseName { get; set; }
        /// <summary>
        /// As with the source, setting IsUsingAdHocTarget does not clear IsUsingExistingTarget.
        /// </summary>
        public bool IsUsingAdHocTarget { get; set; }

        // Migration result
        public string? MigrationLogPath { get; set; }
        public string? MigrationReportPath { get; set; }
        /// <summary>
        /// This flag is not tied to MigrationReportPath, so the path may be set while the flag is
        /// false.
        /// </summary>
        public bool IsMigrationReportReady { get; set; }
    }
}
