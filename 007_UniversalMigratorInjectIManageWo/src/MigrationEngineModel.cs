/*
 * Holds the login data, the cabinets (LibraryJson) offered for choice and the chosen cabinet for
 * an IManageWork injection, and turns them, with other migration settings, into a
 * MigrationEngineOptions. The UI works through the _Ui property, which writes to the same field as
 * Authorization_Cabinet_Selected. ToOptions reads that selection when it runs, so a cabinet should
 * be picked before it is called. If none is picked, the scope is sent as an empty id.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using UniversalMigrator.Wpf;
using UniversalMigrator.Connectivity.IManageWork.Wpf;
using UniversalMigrator.Connectivity.IManageWork;
using PostSharp.Patterns.Model;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Contracts;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Microsoft.Win32;
using Framework.Serialization;
using Framework.Connectivity;
using Framework.Collection.Generic;
using PostSharp.Extensibility;
using PostSharp.Extensions;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf.Pages;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Section;
using Framework.Wpf;
using Framework.Input;
using Framework;
using UniversalMigrator;
using Telerik.Windows.Controls;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using System.Data.Primitives;

namespace UniversalMigrator.Inject.IManageWork.Wpf
{
	/// <summary>
	/// PostSharp's aspect raises change notifications for these properties, including the computed
	/// Authorization_Cabinet_Selected_Ui_IsDefault.
	/// </summary>
	[NotifyPropertyChanged]
	public class MigrationEngineModel : InjectorDataModel
	{
		LoginDataModel Authorization_value;

		/// <summary>
		/// ToOptions copies this model's Authorization_ApiClients into an immutable array, so later
		/// edits to the login data do not reach options already built.
		/// </summary>
		public LoginDataModel Authorization { get { return this.Authorization_value; } }


		ObservableCollection<LibraryJson> Authorization_Cabinet_Options_value;

		public ObservableCollection<LibraryJson> Authorization_Cabinet_Options { get { return this.Authorization_Cabinet_Options_value; } }


		LibraryJson Authorization_Cabinet_Selected_value;

		/// <summary>
		/// The setter stores the value unchanged, and null is accepted here.
		/// </summary>
		public LibraryJson Authorization_Cabinet_Selected
		{
			get { return this.Authorization_Cabinet_Selected_value; }
			set
			{
				{
					Authorization_Cabinet_Selected_value = value;
				}
			}
		}


		/// <summary>
		/// Setting this writes to Authorization_Cabinet_Selected, so the two properties always show
		/// the same value.
		/// </summary>
		[IgnoreValues(null)]
		public LibraryJson Authorization_Cabinet_Selected_Ui { get { return this.Authorization_Cabinet_Selected; }  set {  this.Authorization_Cabinet_Selected = value; } }

		/// <summary>
		/// This is true while no cabinet is chosen, which is the case where ToOptions falls back to
		/// "" as the scope.
		/// </summary>
		public bool Authorization_Cabinet_Selected_Ui_IsDefault { get { return this.Authorization_Cabinet_Selected_Ui == null; } }

		/// <summary>
		/// This is the application name this injector reports as "IManageWork".
		/// </summary>
		protected override string AppName => "IManageWork";

		/// <summary>
		/// Each call builds a new options object from the current state. The API clients and scope
		/// are always marked Enabled.
		/// </summary>
		public MigrationEngineOptions ToOptions()
		{
			// Every flag below is read through a call at this moment, so changing a setting
			// afterwards needs another ToOptions call.
			return new MigrationEngineOptions()
			{
				License_Engine = this.License_Engine,
				Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
				Project_Database = this.IProject_Database(),
				Project_Create = this.IProject_Create(),
				Data_Insert = this.IData_Insert(),
				Data_Update = this.IData_Update(),

				Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
				{
					Enabled = true,
					Value = this.Authorization.Authorization_ApiClients.ToImmutableArray()
				},
				Authorization_Scope = new Authorization_Scope<string>()
				{
					Enabled = true,
					Value = this.Authorization_Cabinet_Selected?.Id ?? ""
				},


				Include_UserCategory = this.IInclude_UserCategory(),
				Include_UserCategoryParticipatingUser = this.IInclude_UserCategoryParticipatingUser(),
				Include_User = this.IInclude_User(),

				Include_Contact = this.IInclude_Contact(),

				Include_Matter = this.IInclude_Matter(),
				Include_MatterSecurity = this.IInclude_MatterSecurity(),

				Include_DocumentCategory = this.IInclude_DocumentCategory(),
				Include_DocumentFolder = this.IInclude_DocumentFolder(),
				Include_DocumentFolderSecurity = this.IInclude_DocumentFolderSecurity(),

				Include_DocumentFile = this.IInclude_DocumentFile(),
				Include_DocumentFileVersionNote = this.IInclude_DocumentFileVersionNote(),
				Include_DocumentFileSecurity = this.IInclude_DocumentFileSecurity(),

				Create_Users = this.ICreate_Users(),	
				Create_Contacts = this.ICreate_Contacts(),
				Create_Matters = this.ICreate_Matters(),
				Create_DocumentCategories = this.ICreate_DocumentCategories(),

				Merge_Users = this.IMerge_Users(),
				Merge_Contacts = this.IMerge_Contacts(),
				Merge_Matters = this.IMerge_Matters(),
				Merge_DocumentCategories = this.IMerge_DocumentCategories(),
			};
		}




	}
}
