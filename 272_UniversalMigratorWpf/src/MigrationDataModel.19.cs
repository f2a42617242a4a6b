namespace UniversalMigrator.Wpf {
    using PostSharp.Aspects.Internals;
    using PostSharp.Patterns.Model;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using UniversalMigrator.Storage;
    
    
    /// <summary>
    /// Migration view data model: change-notifying wrappers over the source, target and option fields.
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
                // The setter never writes the backing field itself. It hands the new value, this
                // property's binding singleton and its declaration identifier to changeNotifier,
                // and the getter reads the field directly. Any code that writes connectionType
                // without this call changes what the getter returns but skips the change
                // notification.
                this.changeNotifier.OnFieldSet<DatabaseConnectionType>(MigrationDataModel.ConnectionTypeBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964863));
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
                // Setting this replaces the whole collection and notifies through the binding.
                // Adding or removing items on the existing ObservableCollection raises that
                // collection's own events instead, not this property's.
                this.changeNotifier.OnFieldSet<ObservableCollection<DatabaseConnectionType>>(MigrationDataModel.ConnectionTypeCollectionBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964862));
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
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.SourceConnectionStringBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964861));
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
                // As with the other collection properties, null is passed through to the notifier
                // unchanged. Code that reads this property must handle a null collection.
                this.changeNotifier.OnFieldSet<ObservableCollection<string>>(MigrationDataModel.SourceTableNamesBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964860));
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
                // The binding singleton chosen here is what identifies the member to the notifier.
                // Reusing another property's binding would attribute this change to that member.
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.SecondTextBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964859));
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
                this.changeNotifier.OnFieldSet<ObservableCollection<string>>(MigrationDataModel.SecondTextListBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964858));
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
                // The target type uses a binding separate from the source type's, so a change here
                // is reported independently of SourceDatabaseType.
                this.changeNotifier.OnFieldSet<DatabaseConnectionType>(MigrationDataModel.ConnectionTypeBinding2.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964857));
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
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.TargetServerNameBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964856));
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
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.FourthTextBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964855));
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
                // Flags are sent through the notifier even when the value is unchanged. Whether a
                // repeated value raises an event is decided by OnFieldSet, not by this setter.
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.FlagBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964854));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IsTargetValidBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964853));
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
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.FifthTextBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964852));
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
                this.changeNotifier.OnFieldSet<ObservableCollection<string>>(MigrationDataModel.TargetTableNamesBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964851));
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
                // The run-state flag goes through the same notifier path as the options, so
                // observers see it change in the same way as any setting.
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IsMigrationRunningBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964850));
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
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.SixthTextBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964849));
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
                // The value is handed on as plain text exactly as received. This setter stores and
                // reports it without any transformation.
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.SeventhTextBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964848));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.FourthFlagBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964847));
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
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.EighthTextBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964846));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.CreateTargetSchemaBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964845));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.DropExistingTablesBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964844));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.MigrateDataBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964843));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.EighthFlagBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964842));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.MigrateForeignKeysBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964841));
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
                // As with TargetPassword, the text is forwarded unchanged to the notifier along
                // with its binding.
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.NinthTextBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964840));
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
                this.changeNotifier.OnFieldSet<string>(MigrationDataModel.ScriptOutputPathBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964839));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.GenerateScriptsBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964838));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.EleventhFlagBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964837));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IncludeStoredProceduresBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964836));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IncludeTriggersBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964835));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.FourteenthFlagBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964834));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IncludeSequencesBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964833));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IncludeUserTypesBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964832));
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
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IncludeCommentsBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964831));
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
                // This is the last property in the sequence. Its identifier is the lowest value
                // used in this file, which the next added property should keep distinct from.
                this.changeNotifier.OnFieldSet<bool>(MigrationDataModel.IsLogEnabledBinding.singleton, this, e, new PostSharp.Reflection.DeclarationIdentifier(-1273644492604964830));
            }
        }
    }
}
