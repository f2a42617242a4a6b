/*
 * Holds the settings for an M-Files extraction run and turns them into a MigrationEngineOptions
 * object. The login data, the vault list and the chosen vault sit here, alongside the shared
 * settings from ExtractorDataModel. ToOptions reads all of them once and builds a fresh options
 * object, so it should be called after the user has made their choices.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Connectivity.MFiles.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.MFiles.Wpf
{
	/// <summary>
	/// The PostSharp aspect raises property-change notifications for these properties, so bindings
	/// update without manual OnPropertyChanged calls.
	/// </summary>
	[NotifyPropertyChanged]
	public class MigrationEngineModel : ExtractorDataModel
	{
		#region Protected Properties

		/// <summary>
		/// nameof yields the literal "MFiles", so renaming the namespace or type changes this
		/// value.
		/// </summary>
		protected override string AppName => nameof(MFiles);

		#endregion
		#region Public Properties

		public LoginDataModel Authorization { get; } = new();
		/// <summary>
		/// The collection starts empty; its contents are supplied from outside this class.
		/// </summary>
		public ObservableCollection<VaultJson> Authorization_Cabinet_Options { get; } = [];
		public VaultJson? Authorization_Cabinet_Selected { get; set; }
		/// <summary>
		/// IgnoreValues(null) drops null assignments, so a control that clears its selection while
		/// its list reloads leaves the stored vault unchanged.
		/// </summary>
		[IgnoreValues(null)]
		public VaultJson? Authorization_Cabinet_Selected_Ui { get => this.Authorization_Cabinet_Selected; set => this.Authorization_Cabinet_Selected = value; }

		#endregion
		#region Public Methods

		public MigrationEngineOptions ToOptions()
		{
			// Each include flag comes from the matching I-prefixed helper, and the license is
			// copied as-is.
			MigrationEngineOptions options = new()
			{
				License_Engine = this.License_Engine,

				Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),

				Project_Database = this.IProject_Database(),
				Project_Create = this.IProject_Create(),

				Authorization_ApiClients = new()
				{
					Enabled = true,
					Value = ImmutableArray.ToImmutableArray(this.Authorization.Authorization_ApiClients)
				},

				Authorization_Scope = new()
				{
					Enabled = true,
					Value = this.Authorization_Cabinet_Selected_Ui?.Id ?? ""
				},
				Include_User = this.IInclude_User(),
				Include_UserCategory = this.IInclude_UserCategory(),
				Include_Contact = this.IInclude_Contact(),
				Include_ContactEmailAddress = this.IInclude_ContactEmailAddress(),
				Include_ContactPhoneNumber = this.IInclude_ContactPhoneNumber(),
				Include_ContactPostalAddress = this.IInclude_ContactPostalAddress(),
				Include_ContactCustomFieldDefinition = this.IInclude_ContactCustomFieldDefinition(),
				Include_ContactCustomFieldValue = this.IInclude_ContactCustomFieldValue(),
				Include_PracticeArea = this.IInclude_PracticeArea(),
				Include_Matter = this.IInclude_Matter(),
				Include_MatterCustomFieldDefinition = this.IInclude_MatterCustomFieldDefinition(),
				Include_MatterCustomFieldValue = this.IInclude_MatterCustomFieldValue(),
				Include_DocumentCategory = this.IInclude_DocumentCategory(),
				Include_DocumentFile = this.IInclude_DocumentFile(),
				Include_DocumentFileCustomFieldDefinition = this.IInclude_DocumentFileCustomFieldDefinition(),
				Include_DocumentFileCustomFieldValue = this.IInclude_DocumentFileCustomFieldValue(),
				Include_DocumentFileVersion = this.IInclude_DocumentFileVersion(),
				Include_DocumentFileVersionCustomFieldDefinition = this.IInclude_DocumentFileVersionCustomFieldDefinition(),
				Include_DocumentFileVersionCustomFieldValue = this.IInclude_DocumentFileVersionCustomFieldValue(),
				Include_DocumentContent_CachePath = this.IInclude_DocumentContent_CachePath(),
				Include_CustomObjectDefinition = this.IInclude_CustomObjectDefinition(),
				Include_CustomObjectInstance = this.IInclude_CustomObjectInstance(),
				Include_CustomObjectCustomFieldDefinition = this.IInclude_CustomObjectCustomFieldDefinition(),
				Include_CustomObjectCustomFieldValue = this.IInclude_CustomObjectCustomFieldValue()
			};
			return options;
		}

		#endregion
	}
}
