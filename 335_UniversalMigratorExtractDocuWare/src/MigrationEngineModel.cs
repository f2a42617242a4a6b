/*
 * Collects DocuWare extraction settings bound from the WPF screen and turns them into a
 * MigrationEngineOptions object through ToOptions. Drive scope comes from the user's selected
 * drives, API clients come from the sign-in model, and the remaining settings come from inherited
 * helper methods. PostSharp's NotifyPropertyChanged aspect adds change notification to the
 * properties for data binding.
 */
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using PostSharp.Patterns.Model;

using Telerik.Windows.Controls;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Connectivity.DocuWare.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DocuWare.Wpf;

[NotifyPropertyChanged]
public class MigrationEngineModel : ExtractorDataModel {
	protected override string AppName => "DocuWare";


	/// <summary>
	/// Authorization has no setter, so one sign-in model serves the life of this model; ToOptions
	/// reads its API clients directly.
	/// </summary>
	public LoginDataModel Authorization { get; } = new();


	public ObservableCollection<GraphNodeBase> RootGraphNodeContainer { get; } = new();


	/// <summary>
	/// ToOptions takes the Value of every wrapper in this collection, so any item added here
	/// becomes an included drive.
	/// </summary>
	public ObservableCollection<SelectionWrapper<Include_Drives>> Authorization_Scope_Drives_Selected { get; } = new();

	/// <summary>
	/// Enabled is always true, and an empty selection gives an empty array rather than null.
	/// </summary>
	protected Authorization_Scope<ImmutableArray<Include_Drives>?> Authorization_Scope_Drives_Get() {
		Authorization_Scope<ImmutableArray<Include_Drives>?> result = new() {
			Enabled = true,
			Value = Authorization_Scope_Drives_Selected.Select(x => x.Value).ToImmutableArray()
		};
		return result;
	}

	/// <summary>
	/// Every call builds a new snapshot, since ToImmutableArray copies the current collections and
	/// later edits do not reach options already returned.
	/// </summary>
	public MigrationEngineOptions ToOptions() {
		// Authorization_ApiClients is always enabled and holds whatever clients the sign-in model
		// has when this runs.
		MigrationEngineOptions result = new() {
			License_Engine = License_Engine,
			Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
			Project_Database = IProject_Database(),
			Project_Create = IProject_Create(),
			Authorization_ApiClients = new() {
				Enabled = true,
				Value = Authorization.Authorization_ApiClients.ToImmutableArray()
			},
			Include_Drives = Authorization_Scope_Drives_Get(),
			Include_User = IInclude_User(),
			Include_UserCategory = IInclude_UserCategory(),
			Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser(),
			Include_Matter = IInclude_Matter(),
			Include_DocumentFile = IInclude_DocumentFile(),
			Include_DocumentFileCustomFieldDefinition = IInclude_DocumentFileCustomFieldDefinition(),
			Include_DocumentFileCustomFieldValue = IInclude_DocumentFileCustomFieldValue(),
			Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
			Include_DocumentFileVersionNote = IInclude_DocumentFileVersionNote(),
			Include_DocumentFileVersionCustomFieldDefinition = IInclude_DocumentFileVersionCustomFieldDefinition(),
			Include_DocumentFileVersionCustomFieldValue = IInclude_DocumentFileVersionCustomFieldValue(),
			Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath()
		};
		return result;
	}
}
