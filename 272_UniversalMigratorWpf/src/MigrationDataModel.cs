/*
 * Holds the bindable settings for a database migration run: source and target connection details,
 * many export and import switches, thread and HTTP request-window limits, and time-zone and
 * date-range choices. The PostSharp [NotifyPropertyChanged] aspect raises change notifications for
 * its properties. Static helpers build default connection strings for each supported database
 * kind, with fixed local host settings, and rewrite only the database, namespace or folder part of
 * an existing string by passing it through that provider's own builder. When a PropertyChanged
 * event for one of five cache and output path properties reaches This_PropertyChanged, a non-blank
 * path is copied into the other four paths wherever they are still blank. The option-list methods
 * derive their ranges from AgentConcurrency.WebRequests, and the same limit decides when a chosen
 * thread count is flagged as high.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Licensing;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Wpf
{
    [NotifyPropertyChanged]
    public partial class MigrationDataModel
    {
        /// <summary>
        /// Backing field for License_Engine. The getter reads it directly, but assignments go
        /// through SetActiveLicense rather than writing this field.
        /// </summary>
        private LicenseEngine licenseEngine;
        private DatabaseConnectionType connectionType;
        /// <summary>
        /// Starts with every value of DatabaseConnectionType, in the order Enum.GetValues returns
        /// them, so the picker lists all kinds. The target-typed new copies those values into the
        /// ObservableCollection.
        /// </summary>
        private ObservableCollection<DatabaseConnectionType> connectionTypeOptions = new (Enum.GetValues<DatabaseConnectionType>());
        private string sourceConnectionString;
        private ObservableCollection<string> sourceDatabaseNames;
        private string sourceServerName;
        private ObservableCollection<string> sourceSchemaNames;
        private DatabaseConnectionType targetConnectionType;
        private string sourceFolderPath;
        private string targetDatabaseName;
        private bool isSourceReadable;
        private bool isTargetValid;
        private string sourceSchemaName;
        private ObservableCollection<string> sourceTableNames;
        private bool isMigrationRunning;
        private string tableFilterPattern;
        private string columnFilterPattern;
        private bool isColumnFilterEnabled;
        private string outputFolderPath;
        private bool createTargetSchema;
        private bool dropExistingTables;
        private bool isDiagnosticsEnabled;
        private bool isHumanReadableOutput;
        private bool isCacheEnabled;
        private string cacheFolderPath;
        private string humanFolderPath;
        private bool generateScripts;
        private bool includeViews;
        private bool includeStoredProcedures;
        private bool includeTriggers;
        private bool includeFunctions;
        private bool includeSequences;
        private bool includeUserTypes;
        private bool includeComments;
        private bool isIssueExportEnabled;
        /// <summary>
        /// The explicit "= false" initializers equal the bool default, so these flags start the
        /// same as the fields declared without one.
        /// </summary>
        private bool isCommentExportEnabled = false;
        private bool isLinkExportEnabled = false;
        private bool isLabelExportEnabled = false;
        private bool isWatcherExportEnabled = false;
        private bool isVoteExportEnabled = false;
        private bool isAssetExportEnabled = false;
        private bool isTagExportEnabled = false;
        /// <summary>
        /// Null means no tag filter pattern is set; the field stays null until a value is assigned.
        /// The tag pattern is kept as its own value beside the flag on the next line, so switching the
        /// tag filter off doesn't clear what was typed.
        /// </summary>
        private string? tagFilterPattern = null;
        private bool isTagFilterEnabled = false;
        private bool isAttributeExportEnabled = false;
        private bool isFieldExportEnabled = false;
        private bool isFormExportEnabled = false;
        private bool isWorkflowExportEnabled = false;
        private bool isStatusExportEnabled = false;
        private bool isResolutionExportEnabled = false;
        private bool isPriorityExportEnabled = false;
        private bool isVersionExportEnabled = false;
        private bool isComponentExportEnabled = false;
        private bool isSprintExportEnabled = false;
        private bool isBoardExportEnabled = false;
        private bool isFilterExportEnabled = false;
        private bool isDashboardExportEnabled = false;
        private bool isReportExportEnabled = false;
        private bool isTemplateExportEnabled = false;
        private bool isScreenExportEnabled = false;
        private bool isNotificationExportEnabled = false;
        private bool isSchemeExportEnabled = false;
        private bool isContextExportEnabled = false;
        private bool isCustomFieldExportEnabled = false;
        private bool isIssueTypeExportEnabled = false;
        private bool isSecurityExportEnabled = false;
        private bool isAuditExportEnabled = false;
        private bool isTimeTrackingExportEnabled = false;
        private bool isWorklogExportEnabled = false;
        private bool isAttachmentStorageEnabled = false;
        private bool isEmailExportEnabled = false;
        private bool flag01;
        private bool flag02;
        private bool flag03;
        private bool flag04;
        private bool flag05;
        private bool flag06;
        private bool flag07;
        private bool flag08;
        private bool flag09;
        private bool flag10;
        private bool flag11;
        private bool flag12;
        private bool flag13;
        private bool flag14;
        private bool flag15;
        private bool flag16;
        private bool flag17;
        private bool flag18;
        private bool flag19;
        private bool flag20;
        private bool flag21;
        private bool flag22;
        private bool flag23;
        private bool flag24;
        private bool flag25;
        private bool flag26;
        private bool flag27;
        private bool flag28;
        private bool flag29;
        private bool flag30;
        private bool flag31;
        private bool flag32;
        private bool flag33;
        private bool flag34;
        private bool flag35;
        private bool flag36;
        private bool isSecretExportEnabled;
        private bool isVariableExportEnabled;
        private bool isLicenseExportEnabled;
        private bool isBackupEnabled;
        private bool isRestoreEnabled;
        private bool isVerifyEnabled;
        private bool isCompressionEnabled;
        private bool isEncryptionEnabled;
        private bool isRetryEnabled;
        private bool isResumeEnabled;
        private bool isSkipExistingEnabled;
        private bool isOverwriteEnabled;
        private bool isDryRunEnabled;
        private bool isVerboseEnabled;
        private bool isQuietEnabled;
        private bool isParallelEnabled;
        private bool isBatchEnabled;
        private bool isStreamingEnabled;
        private bool isThrottleEnabled;
        private bool isRateLimitEnabled;
        private bool isProxyEnabled;
        private bool isSslEnabled;
        private bool isCertificateCheckEnabled;
        private bool isTimeoutEnabled;
        private bool isLoggingToFileEnabled;
        private bool isLoggingToConsoleEnabled;
        private bool isTelemetryEnabled;
        private bool isUpdateCheckEnabled;
        private bool isAutoStartEnabled;
        private bool isMinimizeToTrayEnabled;
        private bool isConfirmExitEnabled;
        private bool isShowHiddenEnabled;
        private bool isDarkThemeEnabled;
        private bool isAnimationEnabled;
        private bool isTooltipEnabled;
        private bool isSoundEnabled;
        private bool flag012;
        private bool flag022;
        private bool flag032;
        private bool flag042;
        private bool flag052;
        private bool flag062;
        private bool flag072;
        private bool flag082;
        private bool flag092;
        private bool flag102;
        private bool flag112;
        private bool flag122;
        private bool flag132;
        private bool flag142;
        private bool flag152;
        private bool flag162;
        private bool flag172;
        private bool flag182;
        private bool flag192;
        private bool flag202;
        private bool flag212;
        private bool flag222;
        private bool flag232;
        private bool flag242;
        private bool flag252;
        private bool flag262;
        private bool flag272;
        private bool flag282;
        private bool flag292;
        private bool flag302;
        private bool flag312;
        private DateTime? date01;
        private DateTime? date02;
        private bool flag332;
        private bool flag342;
        private bool flag352;
        private bool isDeltaExportEnabled;
        private bool isChangeTrackingEnabled;
        private bool isArchivedIncluded;
        private bool isDeletedIncluded;
        private string customFieldFilterPattern;
        private bool isCustomFieldFilterEnabled;
        private string userFilterPattern;
        private bool isUserFilterEnabled;
        private string groupFilterPattern;
        private string projectFilterPattern;
        private bool isProjectFilterEnabled;
        private string issueFilterPattern;
        private string attachmentFolderPath;
        private bool isAttachmentFolderEnabled;
        private string logFilePath;
        private string reportFilePath;
        private bool isReportFileEnabled;
        private string templateFilePath;
        private string mappingFilePath;
        private bool isMappingFileEnabled;
        private long maxFileSizeBytes;
        private bool isFileSizeLimitEnabled;
        private string exportSchemaName;
        private bool isExportSchemaEnabled;
        private string importSchemaName;
        private string importTableName;
        private bool isImportTableEnabled;
        /// <summary>
        /// Unlike the private fields above, these members are public auto-properties, so bindings
        /// and other code read and write them directly with no backing field in this class.
        /// </summary>
        public string importPrefix { get; set; }
        public bool isImportPrefixEnabled { get; set; }
        public bool isImportCreateEnabled { get; set; }

        public bool isImportUpdateEnabled { get; set; }
        public bool isImportDeleteEnabled { get; set; }
        public bool isImportSkipErrorsEnabled { get; set; }
        public bool isImportTransactionEnabled { get; set; }

        public bool isImportBatchEnabled { get; set; }
        public bool isImportIdentityEnabled { get; set; }

        public bool isImportTriggersEnabled { get; set; }
        public bool isImportIndexesEnabled { get; set; }
        public bool isImportConstraintsEnabled { get; set; }
        public bool isImportForeignKeysEnabled { get; set; }
        public bool isBackupEnabled2 { get; set; }

        public bool isImportNullsEnabled { get; set; }
        public bool isImportUniqueEnabled { get; set; }
        public bool isImportCheckEnabled { get; set; }
        public bool isCompleted { get; set; }
        public bool isCancelRequested { get; set; }
        public bool isImportPermissionsEnabled { get; set; }
        public string importOwnerName { get; set; }
        public bool isImportOwnerEnabled { get; set; }
        public bool convertDates { get; set; }
        public bool isImportProceduresEnabled { get; set; }
        public bool isImportFunctionsEnabled { get; set; }
        public bool isImportSequencesEnabled { get; set; }

        public bool compressOutput { get; set; }
        public bool isImportPackagesEnabled { get; set; }
        public bool includeHiddenItems { get; set; }
        public bool isImportJobsEnabled { get; set; }
        private bool isImportAlertsEnabled;
        private bool isImportOperatorsEnabled;
        private bool isImportProfilesEnabled;
        private bool isImportRolesEnabled;
        private bool isImportMembersEnabled;
        private bool isImportLoginsEnabled;
        private bool isImportMappingsEnabled;
        private bool isImportSchemasEnabled;
        private bool exportReport;
        private bool importReport;
        private bool isImportCollectionsEnabled;
        private bool autoRetry;
        private bool isImportIndexModelsEnabled;
        private bool confirmOverwrite;
        private bool excludeSystemItems;
        private bool archiveOnFinish;
        private bool isImportRowsEnabled;
        private bool isImportCellsEnabled;
        private bool isImportValuesEnabled;
        private bool isImportKeysEnabled;
        private bool archiveSource;
        private bool isImportReferencesEnabled;
        private bool isImportRelationsEnabled;
        private bool autoMapFields;
        private bool isImportTreeEnabled;
        private bool includeHiddenItems2;
        private bool isImportLinksEnabled;
        private bool isImportAttachmentsEnabled;
        private bool isImportHistoryEnabled;
        private bool isImportAuditsEnabled;
        private bool compressOutput2;
        private bool isImportTagsEnabled;
        /// <summary>
        /// The option lists below are ImmutableList values. Changing the choices means assigning a
        /// new list, not editing the existing one in place.
        /// </summary>
        private ObservableCollection<TimeZoneInfo> timeZoneOptions;
        private TimeZoneInfo sourceTimeZone;
        private TimeZoneInfo targetTimeZone;
        private DateTime? rangeStartDate;
        private DateTime? endDate;
        private int migrationThreads;
        private int batchSize;
        private ImmutableList<int> migrationThreadOptions;
        private TimeSpan httpRequestWindowSize;
        private ImmutableList<TimeSpan> httpRequestWindowSizeOptions;
        private ImmutableList<int> columnIndexes;
        private int httpRequestWindowLimit;
        private ImmutableList<int> httpRequestWindowLimitOptions;
        private ImmutableList<RecordTypeConversion> recordTypeConversions;
        private bool isRecordTypeConversionEnabled;
        private bool isMigrationRunning2;
        private bool isMigrationPaused;
        private bool convertCharsets;
        private bool isMigrationCancelled;
        private string lastErrorMessage;
        private string lastStatusMessage;
        private long elapsedTicks;
        private bool isElapsedTimeVisible;
        /// <summary>
        /// Separate token sources for the migration run and for the connection test, so cancelling
        /// one is done through its own source and does not involve the other.
        /// </summary>
        private SafeCancellationTokenSource migrationCancel;
        private bool isMigrationStartEnabled;
        private bool isComplete;
        private SafeCancellationTokenSource connectionCancellationSource;
        private bool isConnectionTestRunning;
        private bool isConnectionTestEnabled;
        private bool isConnectionSucceeded;
        private bool isConnected;
        private bool isSourceConnectionValid;
        private string sourceConnectionMessage;
        private bool isFiltered;
        private string filterText;
        private bool isExporting;
        private bool isImporting;
        private bool isSourceConnectionDirty;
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
        /// Get-only, so these two connection models can only be assigned in a constructor or an
        /// initializer. After that, callers change their contents but never replace them.
        /// </summary>
        public DatabaseConnectionModel targetConnection { get; }
        public DatabaseConnectionModel sourceConnection { get; }
        public bool isEnabled { get; set; }
        public bool isCancelled { get; set; }
        public bool hasErrors { get; set; }
        private bool isCompressionEnabled2;
        private bool isRetryEnabled2;
        private bool isNotificationEnabled;
        private bool isSkipExisting;
        private bool isDryRun;
        private bool isRecursive;
        private bool isDeleteSource;
        private bool isEncrypted;
        private bool isReadOnly;
        private bool isSelected;
        private bool isChanged;
        private bool isExpanded;
        private bool isSourceLoggingEnabled;
        private bool isLocked;
        private bool isCompleted2;
        private bool isFailed;
        private bool isDirty;
        private bool isReady;
        /// <summary>
        /// Virtual, so a derived model can return a different application name. This one always
        /// returns the same constant.
        /// </summary>
        protected virtual string AppName
        {
            get
            {
                return "UniversalMigrator";
            }
        }
        /// <summary>
        /// Removes every case-sensitive occurrence of "TEST" from TargetConnectionStringDatabase.
        /// With the current value "LEGACY_", nothing matches, so the result is "LEGACY_" unchanged.
        /// If the name were "LEGACY_TEST", the result would be "LEGACY_".
        /// </summary>
        protected virtual string DefaultTargetDbName
        {
            get
            {
                return MigrationDataModel.TargetConnectionStringDatabase.Replace("TEST", "");
            }
        }
        /// <summary>
        /// Reading returns the stored engine. Writing hands the value to SetActiveLicense, which
        /// decides what reaches the licenseEngine field.
        /// </summary>
        public LicenseEngine License_Engine
        {
            get => this.licenseEngine;
            set => this.SetActiveLicense(value);
        }
        /// <summary>
        /// Produces the choices 1 through WebRequests squared. For example, if WebRequests were 4,
        /// the list is 1..16. A WebRequests of 0 gives an empty list, and Enumerable.Range throws
        /// if the product is negative.
        /// </summary>
        protected virtual List<int> Migration_Threads_Options_List()
        {
            return Enumerable.Range(1, AgentConcurrency.WebRequests * AgentConcurrency.WebRequests).ToList();
        }
        /// <summary>
        /// Uses the same squared bound as the thread options, so both pickers offer an identical
        /// range. For example, WebRequests of 4 gives 1..16.
        /// </summary>
        protected virtual List<int> Concurrent_Http_Requests_Options_List()
        {
            return Enumerable.Range(1, AgentConcurrency.WebRequests * AgentConcurrency.WebRequests).ToList();
        }
        /// <summary>
        /// Uses the cube of WebRequests as the upper bound, so the window limit can go far beyond
        /// the thread count. For example, WebRequests of 4 gives 1..64.
        /// </summary>
        protected virtual List<int> Http_Requests_Window_Limit_Options_Generate()
        {
            return Enumerable.Range(1, AgentConcurrency.WebRequests * AgentConcurrency.WebRequests * AgentConcurrency.WebRequests).ToList();
        }
        /// <summary>
        /// Three fixed window lengths, in ascending order: one second, one minute, one hour. The
        /// collection expression builds a new List each call, so callers may modify it.
        /// </summary>
        protected virtual List<TimeSpan> Http_Requests_Window_Size_Options_Generate()
        {
            return [TimeSpans.OneSecond, TimeSpans.OneMinute, TimeSpans.OneHour];
        }
        /// <summary>
        /// Mirrors Migration_Threads_IsHigh, so overriding IsHigh also changes when the warning
        /// shows.
        /// </summary>
        public virtual bool Migration_Threads_IsWarning => this.Migration_Threads_IsHigh;
        /// <summary>
        /// True once the chosen thread count is above WebRequests itself, not above the squared
        /// bound of the options. For example, with WebRequests of 4 the options run 1..16, and
        /// choices 5..16 are reported as high. [SafeForDependencyAnalysis] tells PostSharp's
        /// dependency analysis to accept this getter, which reads a static member as well as
        /// Migration_Threads.
        /// </summary>
        [SafeForDependencyAnalysis]
        public virtual bool Migration_Threads_IsHigh => this.Migration_Threads
                                                        > AgentConcurrency.WebRequests;
        /// <summary>
        /// Builds a table of five path properties, each with a getter and a setter. If the event
        /// names one of them and its new value is not blank, that value is copied into every other
        /// path in the table that is still blank. For example, setting
        /// Include_DocumentContent_CachePath_Path to a folder while the other four are empty fills
        /// all four. A path that already holds a value keeps it.
        /// </summary>
        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The table is rebuilt on every event and keyed case-insensitively under the invariant
            // culture. Property names that differ only in letter case therefore still match.
            // ToDictionary would throw if two entries shared a name.
            var cachePaths = new (string Name, Func<string> Get, Action<string> Set)[]
            {
                (nameof(Include_DiagnosticContent_CachePath_Path), () => this.Include_DiagnosticContent_CachePath_Path, x => this.Include_DiagnosticContent_CachePath_Path = x),
                (nameof(Include_DocumentContent_CachePath_Path), () => this.Include_DocumentContent_CachePath_Path, x => this.Include_DocumentContent_CachePath_Path = x),
                (nameof(Include_DocumentContent_HumanPath_Path), () => this.Include_DocumentContent_HumanPath_Path, x => this.Include_DocumentContent_HumanPath_Path = x),
                (nameof(Include_OutputLog_CachePath_Path), () => this.Include_OutputLog_CachePath_Path, x => this.Include_OutputLog_CachePath_Path = x),
                (nameof(Filter_Ids_FromCsv_CachePath_Path), () => this.Filter_Ids_FromCsv_CachePath_Path, x => this.Filter_Ids_FromCsv_CachePath_Path = x),
            }.ToDictionary(x => x.Name, StringComparer.InvariantCultureIgnoreCase);
            // "changed" has a value only when the event's property name is one of the five paths.
            // Events for any other property fall through and do nothing.
            var changed = cachePaths.TryGetValue(e.PropertyName, default);
            if (changed.HasValue)
            {
                var (changedName, getChanged, _) = changed.Value;
                var changedValue = getChanged();
                // A blank value is never spread, so clearing one path leaves the others exactly as
                // they were.
                if (changedValue.IsNotBlank())
                {
                    foreach (var (name, get, set) in cachePaths.Values)
                    {
                        // Skips the path that just changed and every path already holding text.
                        // This way, values the user entered are never overwritten. If each set
                        // raises PropertyChanged back into this handler, the nested call fills
                        // only paths that are still blank. The cascade stops once none remain
                        // blank.
                        if (name != changedName && get().IsBlank())
                        {
                            set(changedValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Joins fixed parts for a local SQL Server with integrated Windows authentication and
        /// fixed timeouts. Only the catalog varies. For example, "Foo" yields a string containing
        /// "Initial Catalog=Foo". The name is inserted as given, without quoting.
        /// </summary>
        protected static string SqlServerConnectionString(string DatabaseName)
        {
            return new[] { "Data Source=(local)",
                           "Initial Catalog=" + DatabaseName,
                           "Integrated Security=SSPI",
                           "Connection Timeout=30",
                           "Command Timeout=300" }
                   .JoinSemicolon();
        }
        /// <summary>
        /// A single Data Source part holding the database file path exactly as passed in.
        /// </summary>
        protected static string SqliteConnectionString(string FullPath)
        {
            return new[] { "Data Source=" + FullPath }
                   .JoinSemicolon();
        }
        /// <summary>
        /// Fixed local server, port and login. Only the catalog part, here the database file path,
        /// changes with the argument.
        /// </summary>
        protected static string FirebirdConnectionString(string FullPath)
        {
            return new[] { "server type=Default",
                           "data source=localhost",
                           "port number=3050",
                           "user id=SYSDBA",
                           "password=masterkey",
                           $"initial catalog={FullPath}" }
                   .JoinSemicolon();
        }
        /// <summary>
        /// The folder-based kinds (this one, CSV, DBF and TPS) all use the same single "Folder="
        /// part. They differ only in which builder later reads the string.
        /// </summary>
        protected static string AdtConnectionString(string FullPath)
        {
            return new[] { "Folder=" + FullPath }
                   .JoinSemicolon();
        }
        protected static string CsvConnectionString(string FullPath)
        {
            return new[] { "Folder=" + FullPath }
                   .JoinSemicolon();
        }
        protected static string DbfConnectionString(string FullPath)
        {
            return new[] { "Folder=" + FullPath }
                   .JoinSemicolon();
        }
        protected static string TpsConnectionString(string FullPath)
        {
            return new[] { "Folder=" + FullPath }
                   .JoinSemicolon();
        }
        /// <summary>
        /// The database name becomes the Namespace part; server and login are fixed.
        /// </summary>
        protected static string InterSystemsCacheConnectionString(string DatabaseName)
        {
            return new[] { "Server=localhost",
                           "User=system",
                           "Password=sys",
                           "Namespace=" + DatabaseName }
                   .JoinSemicolon();
        }
        /// <summary>
        /// Local server with a fixed user and no password part. The name goes into Database.
        /// </summary>
        protected static string MySqlConnectionString(string DatabaseName)
        {
            return new[] { "Server=localhost",
                           "UserId=root",
                           "Database=" + DatabaseName }
                   .JoinSemicolon();
        }
        /// <summary>
        /// Same shape as the MySQL string, using Host and Username keys for the local PostgreSQL
        /// server.
        /// </summary>
        protected static string NpgsqlConnectionString(string DatabaseName)
        {
            return new[] { "Host=localhost",
                           "Username=postgres",
                           "Database=" + DatabaseName }
                   .JoinSemicolon();
        }
        protected static string OracleConnectionString(string DatabaseName)
        {
            return new[] { "Data Source=localhost:1521/XEPDB1",
                           "Connection Timeout=30" }
                   .JoinSemicolon();
        }
        protected static string PervasiveConnectionString(string DatabaseName)
        {
            return new[] { "Host=localhost" }
                   .JoinSemicolon();
        }
        /// <summary>
        /// Expression-bodied, so it is rebuilt on every read from DefaultConnectionStringDatabase
        /// and never cached.
        /// </summary>
        public static string DefaultSqlConnectionString => MigrationDataModel.SqlServerConnectionString(MigrationDataModel.DefaultConnectionStringDatabase);
        public static string DefaultConnectionStringDatabase => "ZZZ";
        /// <summary>
        /// The file-based defaults below join this folder, the database name and an extension by
        /// plain concatenation. The folder must end in a path separator for the file to land inside
        /// it. For example, "C:\App\" gives "C:\App\" + name + ".sqlite".
        /// </summary>
        public static string DefaultConnectionStringFolder => Entry.Location.FolderPath;
        public static string DefaultSqliteConnectionStringExtension => ".sqlite";
        public static string DefaultSqliteConnectionString => MigrationDataModel.SqliteConnectionString(MigrationDataModel.DefaultConnectionStringFolder
                                                                                                      + MigrationDataModel.DefaultConnectionStringDatabase
                                                                                                      + MigrationDataModel.DefaultSqliteConnectionStringExtension);
        public static string DefaultFirebirdConnectionStringExtension => ".fdb";
        public static string DefaultFirebirdConnectionString => MigrationDataModel.FirebirdConnectionString(MigrationDataModel.DefaultConnectionStringFolder
                                                                                                          + MigrationDataModel.DefaultConnectionStringDatabase
                                                                                                          + MigrationDataModel.DefaultFirebirdConnectionStringExtension);
        /// <summary>
        /// "?? \"\"" turns a null folder into an empty Folder= value. The SQLite and Firebird
        /// defaults get the same effect from string concatenation, which treats null as empty.
        /// </summary>
        public static string DefaultAdtConnectionString
        {
            get
            {
                return MigrationDataModel.AdtConnectionString(MigrationDataModel.DefaultConnectionStringFolder ?? "");
            }
        }
        public static string DefaultCsvConnectionString
        {
            get
            {
                return MigrationDataModel.CsvConnectionString(MigrationDataModel.DefaultConnectionStringFolder ?? "");
            }
        }
        public static string DefaultDbfConnectionString
        {
            get
            {
                return MigrationDataModel.DbfConnectionString(MigrationDataModel.DefaultConnectionStringFolder ?? "");
            }
        }
        public static string DefaultTpsConnectionString
        {
            get
            {
                return MigrationDataModel.TpsConnectionString(MigrationDataModel.DefaultConnectionStringFolder ?? "");
            }
        }
        public static string DefaultInterSystemsCacheConnectionString => MigrationDataModel.InterSystemsCacheConnectionString(MigrationDataModel.DefaultConnectionStringDatabase);
        public static string DefaultMySqlConnectionString => MigrationDataModel.MySqlConnectionString(MigrationDataModel.DefaultConnectionStringDatabase);
        public static string DefaultNpgsqlConnectionString => MigrationDataModel.NpgsqlConnectionString(MigrationDataModel.DefaultConnectionStringDatabase);
        public static string DefaultOracleConnectionString => MigrationDataModel.OracleConnectionString(MigrationDataModel.DefaultConnectionStringDatabase);
        /// <summary>
        /// Target side of a migration: the same local SQL Server template as the default, but
        /// pointed at TargetConnectionStringDatabase.
        /// </summary>
        public static string TargetConnectionString => MigrationDataModel.SqlServerConnectionString(MigrationDataModel.TargetConnectionStringDatabase);
        public static string TargetConnectionStringDatabase => "LEGACY_";
        /// <summary>
        /// Parses the existing string with SqlConnectionStringBuilder, replaces only Initial
        /// Catalog, and serializes it again. All other keys survive, but the output uses the
        /// builder's own key names and order. A malformed or unknown keyword makes the constructor
        /// throw ArgumentException.
        /// </summary>
        protected static string ChangeSqlServerDbName(string SourceConnectionString,
                                                      string Value)
        {
            return new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(SourceConnectionString) { InitialCatalog = Value, }.ToString();
        }
        /// <summary>
        /// Same round trip through the provider's builder, changing only Namespace, which is where
        /// InterSystemsCacheConnectionString put the database name.
        /// </summary>
        protected static string ChangeInterSystemsCacheDbName(string SourceConnectionString,
                                                              string Value)
        {
            return new InterSystems.Data.CacheClient.CacheConnectionStringBuilder(SourceConnectionString) { Namespace = Value, }.ToString();
        }
        /// <summary>
        /// Replaces Database through the MySQL builder, leaving server and user parts as parsed.
        /// </summary>
        protected static string ChangeMySqlDbName(string SourceConnectionString,
                                                  string Value)
        {
            return new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(SourceConnectionString, false) { Database = Value, }.ToString();
        }
        /// <summary>
        /// Replaces Database through NpgsqlConnectionStringBuilder. Unknown keywords in the input
        /// make that builder throw.
        /// </summary>
        protected static string ChangeNpgsqlDbName(string SourceConnectionString,
                                                   string Value)
        {
            return new Npgsql.NpgsqlConnectionStringBuilder(SourceConnectionString) { Database = Value, }.ToString();
        }
        /// <summary>
        /// DataSource here holds the whole host:port/service descriptor. Value must therefore be a
        /// full descriptor in the form OracleConnectionString uses, not a bare database name.
        /// </summary>
        protected static string ChangeOracleDbName(string SourceConnectionString,
                                                   string Value)
        {
            return new Oracle.ManagedDataAccess.Client.OracleConnectionStringBuilder(SourceConnectionString) { DataSource = Value, }.ToString();
        }
        /// <summary>
        /// Replaces the SQLite file path in Data Source and keeps any other keywords the builder
        /// recognises.
        /// </summary>
        protected static string ChangeSqliteDataSource(string SourceConnectionString,
                                                       string Value)
        {
            return new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder(SourceConnectionString) { DataSource = Value, }.ToString();
        }
        /// <summary>
        /// Firebird keeps the database file path in Database, the same value
        /// FirebirdConnectionString wrote as "initial catalog".
        /// </summary>
        protected static string ChangeFirebirdDataSource(string SourceConnectionString,
                                                         string Value)
        {
            return new FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder(SourceConnectionString) { Database = Value, }.ToString();
        }
        /// <summary>
        /// Replaces Folder through the ADT builder. The folder-based change methods below follow
        /// the same pattern, each with its own builder type.
        /// </summary>
        protected static string ChangeAdtDataSource(string SourceConnectionString,
                                                    string Value)
        {
            return new AdtDataReader.AdtDbConnectionStringBuilder(SourceConnectionString) { Folder = Value, }.ToString();
        }
        protected static string ChangeCsvDataSource(string SourceConnectionString,
                                                    string Value)
        {
            return new CsvHelper.Data.CsvConnectionStringBuilder(SourceConnectionString) { Folder = Value, }.ToString();
        }
        protected static string ChangeDbfDataSource(string SourceConnectionString,
                                                    string Value)
        {
            return new DbfDataReader.DbfDbConnectionStringBuilder(SourceConnectionString) { Folder = Value, }.ToString();
        }
        protected static string ChangeTpsDataSource(string SourceConnectionString,
                                                    string Value)
        {
            return new TpsParser.Data.TpsConnectionStringBuilder(SourceConnectionString) { Folder=Value, }.ToString();
        }
        /// <summary>
        /// Sets DataSource exactly like ChangeSqliteDataSource, so the two give the same string for
        /// the same arguments.
        /// </summary>
        protected static string ChangeSqliteDbName(string SourceConnectionString,
                                                   string ForDatabase)
        {
            return new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder(SourceConnectionString) { DataSource = ForDatabase, }.ToString();
        }
        /// <summary>
        /// An alias: reading and writing go straight to SourceDatabaseType. Bindings on either name
        /// therefore see the same value, and this property does not use the connectionType field.
        /// </summary>
        public virtual DatabaseConnectionType Project_ConnectionType
        {
            get => this.SourceDatabaseType;
            set => this.SourceDatabaseType = value;
        }
        /// <summary>
        /// Bindings read the backing collection directly. The private setter routes replacements
        /// through SetConnectionTypes instead of assigning the field.
        /// </summary>
        public virtual ObservableCollection<DatabaseConnectionType> Project_ConnectionType_Options
        {
            get => this.connectionTypeOptions;
            private set => this.SetConnectionTypes(value);
        }
        /// <summary>
        /// The getter asks IsSqlServerType. The setter does not read value: any assignment selects
        /// SqlServer through Project_ConnectionType, after which the getter reports true.
        /// </summary>
        [IgnoreValues(false)]
        public bool Project_ConnectionType_IsSqlServer
        {
            get => this.IsSqlServerType();
            set => this.Project_ConnectionType = DatabaseConnectionType.SqlServer;
        }
        /// <summary>
        /// Same pattern as the SQL Server property: the getter defers to IsSqliteType, and any
        /// assignment selects Sqlite.
        /// </summary>
        [IgnoreValues(false)]
        public bool Project_ConnectionType_IsSqlite
        {
            get => this.IsSqliteType();
            set => this.Project_ConnectionType = DatabaseConnectionType.Sqlite;
        }
        /// <summary>
        /// Get-only auto-property: it can only be assigned in a constructor or initializer. Until
        /// then it reads as null.
        /// </summary>
        public virtual string Project_ConnectionString
        {
            get;
        }
    }
}
