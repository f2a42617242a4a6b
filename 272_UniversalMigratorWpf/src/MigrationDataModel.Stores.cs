/*
 * Declares the values that the partial parts of MigrationDataModel keep between calls, each as a
 * private auto-property. Because they are private, only MigrationDataModel's own code can read or
 * set them. Each one holds its type's default until it is first assigned: null for the strings,
 * the connections and the cancellation sources, and zero for the page index.
 */
namespace UniversalMigrator.Wpf;

/// <summary>
/// The stored values that the accessors in MigrationDataModel.Accessors.cs read and write; the woven
/// properties that held them are not in this repository, so each is plain storage here.
/// </summary>
public partial class MigrationDataModel
{
	private string Text { get; set; }
	private string HumanPathRoot { get; set; }
	private string HumanPathOverride { get; set; }
	private string DiagnosticCacheKey { get; set; }
	private string DiagnosticCacheLabel { get; set; }
	private string OutputLogAlias { get; set; }
	private string OutputLogLocation { get; set; }
	private string OutputLogSource { get; set; }
	private string OutputLogTarget { get; set; }
	private string DocumentContentSource { get; set; }
	private string DocumentContentTarget { get; set; }
	private long WizardPageIndexValue { get; set; }
	private string SourceRootPath { get; set; }
	private string FilterSourceName { get; set; }
	private string FilterTargetName { get; set; }
	private string FilterOutputName { get; set; }
	private string SourcePath2 { get; set; }
	private string TargetPath { get; set; }
	/// <summary>
	/// Migration and validation each have their own property, so either one can be replaced without
	/// touching the other.
	/// </summary>
	private SafeCancellationTokenSource MigrationCancel { get; set; }
	private SafeCancellationTokenSource ValidationCancel { get; set; }
	private string TableName { get; set; }
	private string FilterText { get; set; }
	private DatabaseConnectionModel SourceConnection { get; set; }
	private DatabaseConnectionModel TargetConnection { get; set; }
	private string SourceSchema { get; set; }
	private string TargetSchema { get; set; }
	private string MappingNote { get; set; }
	private string LastError { get; set; }
	private string LogPath { get; set; }
	private string ReportPath { get; set; }
	private string SourcePath3 { get; set; }
	private string TargetPath2 { get; set; }
}
