/*
 * Holds the editable state of a WPF screen for extracting from Box and turns it into engine
 * options. Login data and the chosen drive strings live in properties and observable collections
 * that a view can observe. ToOptions reads them, together with the inherited license and the
 * per-category Include settings, to build a new MigrationEngineOptions on each call.
 */
using Telerik.Windows.Controls;

namespace UniversalMigrator.Extract.Box.Wpf
{
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Collections.Immutable;
	using PostSharp.Patterns.Model;
	using UniversalMigrator.Wpf;
	using Agents;
	using Connectivity.Box.Wpf;
	using Connectivity.Box;
	using Engine;

	/// <summary>
	/// The PostSharp aspect raises property change notifications for this class, so the properties
	/// below need no hand-written event code.
	/// </summary>
	[NotifyPropertyChanged]
	public class MigrationEngineModel : ExtractorDataModel
	{
		protected override String AppName
		{
			get => "Box";
		}

		public LoginDataModel Authorization
		{
			get;
			private set;
		} = new();

		public ObservableCollection<UniversalMigrator.Wpf.GraphNodeBase> RootGraphNodeContainer
		{
			get;
			private set;
		} = new();

		/// <summary>
		/// Each wrapper carries one string as its Value, and only these values reach the options,
		/// through Authorization_Scope_Drives_Get.
		/// </summary>
		public ObservableCollection<Telerik.Windows.Controls.SelectionWrapper<string>> Authorization_Scope_Drives_Selected
		{
			get;
			private set;
		} = new ObservableCollection<Telerik.Windows.Controls.SelectionWrapper<string>> { };

		/// <summary>
		/// The scope is always enabled, even with nothing selected: an empty selection gives an
		/// empty, non-null array, not a null Value. For example, selected wrappers with Values A
		/// and B give Value [A, B] in collection order.
		/// </summary>
		protected Authorization_Scope<ImmutableArray<string>?> Authorization_Scope_Drives_Get()
		{
			return new Authorization_Scope<ImmutableArray<string>?>
			{
				Enabled = true,
				Value = Authorization_Scope_Drives_Selected.Select((x) =>
				{
					return x.Value;
				}).ToImmutableArray(),
			};
		}

		/// <summary>
		/// The drive selection is copied into an immutable array and passed as Include_Folders, so
		/// later edits to the collection do not change options already returned.
		/// </summary>
		public MigrationEngineOptions ToOptions()
		{
			var options = new MigrationEngineOptions
			{
				License_Engine = this.License_Engine,
				Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
				Project_Database = IProject_Database(),
				Project_Create = IProject_Create(),
				Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
				{
					Enabled = true,
					Value = Authorization.Authorization_ApiClients.WhereIsNotNull().ToImmutableArray(),
				},
				Include_Folders = Authorization_Scope_Drives_Get(),
				Include_UserCategory = IInclude_UserCategory(),
				Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser(),
				Include_User = IInclude_User(),
				Include_DocumentDrive = IInclude_DocumentDrive(),
				Include_DocumentFile = IInclude_DocumentFile(),
				Include_DocumentFileNote = IInclude_DocumentFileNote(),
				Include_DocumentFileCustomFieldCategory = IInclude_DocumentFileCustomFieldCategory(),
				Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition = IInclude_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition(),
				Include_DocumentFileCustomFieldDefinition = IInclude_DocumentFileCustomFieldDefinition(),
				Include_DocumentFileCustomFieldPreset = IInclude_DocumentFileCustomFieldPreset(),
				Include_DocumentFileCustomFieldValue = IInclude_DocumentFileCustomFieldValue(),
				Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
				Include_DocumentFolder = IInclude_DocumentFolder(),
				Include_DocumentFolderCustomFieldCategory = IInclude_DocumentFolderCustomFieldCategory(),
				Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition = IInclude_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition(),
				Include_DocumentFolderCustomFieldDefinition = IInclude_DocumentFolderCustomFieldDefinition(),
				Include_DocumentFolderCustomFieldPreset = IInclude_DocumentFolderCustomFieldPreset(),
				Include_DocumentFolderCustomFieldValue = IInclude_DocumentFolderCustomFieldValue(),
				Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),
			};
			return options;
		}
	}
}
