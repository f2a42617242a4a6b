using System.Collections.ObjectModel;
using PostSharp.Patterns.Model;
using UniversalMigrator.Licensing;
using UniversalMigrator.Storage;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Wpf;

[NotifyPropertyChanged]
public partial class MigrationDataModel {
	LicenseEngine licenseEngine;
	DatabaseConnectionType connectionType;
	ObservableCollection<DatabaseConnectionType> connectionTypeOptions;
	string sourceConnectionString;
	ObservableCollection<string> sourceDatabaseNames;
	string sourceServerName;
	ObservableCollection<string> sourceSchemaNames;
	DatabaseConnectionType targetConnectionType;
	string sourceFolderPath;
	string targetDatabaseName;
	bool isSourceReadable;
	bool isTargetValid;
	string sourceSchemaName;
	ObservableCollection<string> sourceTableNames;
	bool isMigrationRunning;
	string tableFilterPattern;
	bool createTargetSchema;
	bool dropExistingTables;
	bool isHumanReadableOutput;
	/// <summary>
	/// Each export flag from here down covers one kind of record and is stored separately, so any
	/// combination of kinds can be chosen.
	/// </summary>
	bool isIssueExportEnabled;
	bool isCommentExportEnabled;
	bool isLinkExportEnabled;
	bool isLabelExportEnabled;
	bool isWatcherExportEnabled;
	bool isVoteExportEnabled;
	bool isAssetExportEnabled;
	bool isTagExportEnabled;
	/// <summary>
	/// The tag pattern is kept as its own value beside the flag on the next line, so switching the
	/// tag filter off doesn't clear what was typed.
	/// </summary>
	string tagFilterPattern;
	bool isTagFilterEnabled;
	bool isFieldExportEnabled;
}
