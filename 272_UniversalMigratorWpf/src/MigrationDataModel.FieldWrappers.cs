namespace UniversalMigrator.Wpf {
    using PostSharp.Aspects.Internals;
    using PostSharp.Patterns.Model;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using UniversalMigrator.Storage;
    
    
    /// <summary>
    /// Migration view data model: wrappers over the source, target and option fields.
    /// </summary>
    public partial class MigrationDataModel : INotifyPropertyChanged, INotifyChildPropertyChanged {
        
        // <summary>
        // Gets or sets the source database type.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private DatabaseConnectionType SourceDatabaseType {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                // The read goes straight to the field with no notifier call, so reads never raise
                // notifications and can run at any time.
                DatabaseConnectionType e = this.connectionType;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                DatabaseConnectionType e = value;
                this.connectionType = e;
            }
        }
        
        // <summary>
        // Gets or sets the collection of supported database types.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private ObservableCollection<DatabaseConnectionType> SupportedDatabaseTypes {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                // This returns the stored instance itself, so callers that modify the returned
                // collection are changing the model's list.
                ObservableCollection<DatabaseConnectionType> e = this.connectionTypeOptions;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                ObservableCollection<DatabaseConnectionType> e = value;
                // Setting this replaces the whole collection. Adding or removing items on the
                // existing ObservableCollection raises that collection's own events instead.
                this.connectionTypeOptions = e;
            }
        }
        
        // <summary>
        // Gets or sets the source database connection string.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string SourceConnectionString {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.sourceConnectionString;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                // The string is passed through as given. No trimming and no null or empty check
                // happens here, so validation belongs to the caller or the binding.
                this.sourceConnectionString = e;
            }
        }
        
        // <summary>
        // Gets or sets the collection of source table names.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private ObservableCollection<string> SourceTableNames {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                ObservableCollection<string> e = this.sourceDatabaseNames;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                ObservableCollection<string> e = value;
                // As with the other collection properties, null is stored unchanged. Code that
                // reads this property must handle a null collection.
                this.sourceDatabaseNames = e;
            }
        }
        
        // <summary>
        // Gets or sets the source server name.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string SourceServerName {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.sourceServerName;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                this.sourceServerName = e;
            }
        }
        
        // <summary>
        // Gets or sets the collection of source schema names.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private ObservableCollection<string> SourceSchemaNames {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                ObservableCollection<string> e = this.sourceSchemaNames;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                ObservableCollection<string> e = value;
                // Replacing the schema list swaps the instance. Handlers attached to the old
                // collection keep watching the old one.
                this.sourceSchemaNames = e;
            }
        }
        
        // <summary>
        // Gets or sets the target database type.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private DatabaseConnectionType TargetDatabaseType {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                DatabaseConnectionType e = this.targetConnectionType;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                DatabaseConnectionType e = value;
                this.targetConnectionType = e;
            }
        }
        
        // <summary>
        // Gets or sets the target server name.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string TargetServerName {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.sourceFolderPath;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                this.sourceFolderPath = e;
            }
        }
        
        // <summary>
        // Gets or sets the target database name.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string TargetDatabaseName {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.targetDatabaseName;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                this.targetDatabaseName = e;
            }
        }
        
        // <summary>
        // Gets or sets whether the source is valid.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IsSourceValid {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isSourceReadable;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isSourceReadable = e;
            }
        }
        
        // <summary>
        // Gets or sets whether the target is valid.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IsTargetValid {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isTargetValid;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isTargetValid = e;
            }
        }
        
        // <summary>
        // Gets or sets the target connection string.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string TargetConnectionString2 {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.sourceSchemaName;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                this.sourceSchemaName = e;
            }
        }
        
        // <summary>
        // Gets or sets the collection of target table names.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private ObservableCollection<string> TargetTableNames {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                ObservableCollection<string> e = this.sourceTableNames;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                ObservableCollection<string> e = value;
                this.sourceTableNames = e;
            }
        }
        
        // <summary>
        // Gets or sets whether a migration is running.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IsMigrationRunning {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isMigrationRunning;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isMigrationRunning = e;
            }
        }
        
        // <summary>
        // Gets or sets the target user name.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string TargetUserName {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.tableFilterPattern;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                this.tableFilterPattern = e;
            }
        }
        
        // <summary>
        // Gets or sets the target password.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string TargetPassword {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.columnFilterPattern;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                // The value is stored as plain text exactly as received, without any
                // transformation.
                this.columnFilterPattern = e;
            }
        }
        
        // <summary>
        // Gets or sets whether the source connection is trusted.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IsSourceTrusted {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isColumnFilterEnabled;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isColumnFilterEnabled = e;
            }
        }
        
        // <summary>
        // Gets or sets the source user name.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string SourceUserName {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.outputFolderPath;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                this.outputFolderPath = e;
            }
        }
        
        // <summary>
        // Gets or sets whether the target schema is created.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool CreateTargetSchema {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.createTargetSchema;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                // Each option switch below is a bool that defaults to false until it is set. Every
                // one is independent, and no setter here enforces a combination between them.
                this.createTargetSchema = e;
            }
        }
        
        // <summary>
        // Gets or sets whether existing tables are dropped.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool DropExistingTables {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.dropExistingTables;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                // This setter does not check IsMigrationRunning, so the flag can still change
                // while a run is in progress.
                this.dropExistingTables = e;
            }
        }
        
        // <summary>
        // Gets or sets whether data is migrated.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool MigrateData {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isDiagnosticsEnabled;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isDiagnosticsEnabled = e;
            }
        }
        
        // <summary>
        // Gets or sets whether indexes are migrated.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool MigrateIndexes {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isHumanReadableOutput;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isHumanReadableOutput = e;
            }
        }
        
        // <summary>
        // Gets or sets whether foreign keys are migrated.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool MigrateForeignKeys {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isCacheEnabled;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isCacheEnabled = e;
            }
        }
        
        // <summary>
        // Gets or sets the source password.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string SourcePassword {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.sourcePassword;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                // As with TargetPassword, the text is stored unchanged.
                this.sourcePassword = e;
            }
        }
        
        // <summary>
        // Gets or sets the script output path.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private string ScriptOutputPath {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                string e = this.humanFolderPath;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                string e = value;
                // The path is passed on without any check that it exists or is well formed. The
                // shown code sets it separately from GenerateScripts, with no link between the
                // two.
                this.humanFolderPath = e;
            }
        }
        
        // <summary>
        // Gets or sets whether scripts are generated.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool GenerateScripts {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.generateScripts;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.generateScripts = e;
            }
        }
        
        // <summary>
        // Gets or sets whether views are included.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IncludeViews {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.includeViews;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.includeViews = e;
            }
        }
        
        // <summary>
        // Gets or sets whether stored procedures are included.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IncludeStoredProcedures {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.includeStoredProcedures;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.includeStoredProcedures = e;
            }
        }
        
        // <summary>
        // Gets or sets whether triggers are included.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IncludeTriggers {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.includeTriggers;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.includeTriggers = e;
            }
        }
        
        // <summary>
        // Gets or sets whether functions are included.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IncludeFunctions {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.includeFunctions;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.includeFunctions = e;
            }
        }
        
        // <summary>
        // Gets or sets whether sequences are included.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IncludeSequences {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.includeSequences;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.includeSequences = e;
            }
        }
        
        // <summary>
        // Gets or sets whether user-defined types are included.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IncludeUserTypes {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.includeUserTypes;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.includeUserTypes = e;
            }
        }
        
        // <summary>
        // Gets or sets whether comments are included.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IncludeComments {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.includeComments;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.includeComments = e;
            }
        }
        
        // <summary>
        // Gets or sets whether logging is enabled.
        // </summary>
        [DebuggerAspectGeneratedCodeAttribute()]
        private bool IsLogEnabled {
            [DebuggerAspectGeneratedCodeAttribute()]
            get {
                bool e = this.isIssueExportEnabled;
                return e;
            }
            [DebuggerAspectGeneratedCodeAttribute()]
            set {
                bool e = value;
                this.isIssueExportEnabled = e;
            }
        }
    }
}
