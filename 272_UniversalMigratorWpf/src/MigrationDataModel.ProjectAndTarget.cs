/*
 * Holds the settings a migration run is configured with: source connection strings for SQL Server
 * and Sqlite with their option lists, the target connection and output path, authorization
 * details, insert/update/delete switches, a typed confirmation gate for dangerous actions, and
 * per-entity include flags. Most members are plain auto-properties. Target_Path_Computed and
 * Dangerous_IsConfirmed store nothing and derive their results from other properties on each call.
 */
using System.Collections.ObjectModel;
using UniversalMigrator;
using UniversalMigrator.Storage;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf
{
	/// <summary>
	/// Primary data container for the binding between the UI and the UniversalMigrator engine.
	/// </summary>
	public partial class MigrationDataModel
	{
		[IgnoreValues(null)]
		[IgnoreAutoChangeNotification]
		public virtual string Project_ConnectionString_SqlServer {
			get;
			set;
		}
		[IgnoreAutoChangeNotification]
		public virtual ObservableCollection<string> Project_ConnectionString_SqlServer_Options {
			get;
			private set;
		} = new ();
		
		
		[IgnoreValues(null)]
		[IgnoreAutoChangeNotification]
		public virtual string Project_ConnectionString_Sqlite {
			get;
			set;
		}
		
		[IgnoreAutoChangeNotification]
		public virtual ObservableCollection<string> Project_ConnectionString_Sqlite_Options {
			get;
			private set;
		} = new ();
		
	
		[IgnoreAutoChangeNotification]
		public virtual UniversalMigrator.Storage.DatabaseConnectionType Target_ConnectionType { get; set; }
		
		[IgnoreAutoChangeNotification]
		public virtual string Target_ConnectionString {
			get;
			set;
		}
		
		[IgnoreAutoChangeNotification]
		public virtual string Target_Path {
			get;
			set;
		}
		
		[IgnoreAutoChangeNotification]
		public bool Target_Path_MakeUniversal { get; set; }
		
		[IgnoreAutoChangeNotification]
        public bool Include_DocumentContent_RootPath_MakeUniversal { get; set; }
		
		/// <summary>
		/// Resolves the target path, made universal when requested.
		/// </summary>
		public virtual string Target_Path_Computed() {
			var result = this.Target_Path;
			if (this.Target_Path_MakeUniversal == true) {
				result = FileSystem.ToUniversalPath(result);
			}
			return result;
		}
		
		
		[IgnoreAutoChangeNotification]
		public virtual string Target_Path_Template {
			get;
			set;
		} = ".\\{fileName}.xlsx";
		
		/// <summary>
		/// Get-only: the two templates are set once here, and any change has to go through the
		/// collection itself.
		/// </summary>
		public ObservableCollection<string> Target_Path_Template_Options {
			get;
		} = new () { ".\\{fileName}.xlsx", ".\\{basePath}\\xlsx\\{path}" };
		
		public bool Authorization_Dialog_IsOpen { get; set; }
		
		public string Authorization_User {
			get;
			set;
		}
		
		public string Authorization_Password {
			get;
			set;
		}
		
		public bool Authorization_Browser_Authorization_Mode_IsBrowser_IsPrivate { get; set; }
		
		
		public string Authorization_AccountId {
			get;
			set;
		}
		
		
		/// <summary>
		/// These three switches default to false, so nothing is inserted, updated or deleted unless
		/// they are set.
		/// </summary>
		public bool Data_Insert { get; set; }
		
		
		public bool Data_Update { get; set; }
		
		
		public bool Data_Delete { get; set; }
		
		public bool Dangerous_CustomFieldDefinitions_Resolve { get; set; }
		
		public bool Dangerous_IsRequested { get; set; }
		
		public string Dangerous_Confirmation_Input {
			get;
			set;
		}
		
		[IgnoreAutoChangeNotification]
		public string Dangerous_Confirmation_Match {
			// Get-only, so this value is fixed for the model's lifetime; Dangerous_IsConfirmed
			// compares user input against it.
			get;
		} = "/fr no nbr nkn thx" ;
		
		[IgnoreAutoChangeNotification]
		public bool Dangerous_IsConfirmed {
			// Returns true only when Dangerous_IsRequested is true and the input equals the match
			// text exactly, using case-sensitive ordinal string equality. A null or differently
			// cased input gives false, and so does any input at all while no request is set.
			get {
				if (Dangerous_IsRequested == true) {
					return Dangerous_Confirmation_Input == Dangerous_Confirmation_Match;
				}
				return false;
			}
		}
		
		
		
		/// <summary>
		/// Like all the include flags below, this defaults to false, so an entity is left out until
		/// its flag is set.
		/// </summary>
		[IgnoreAutoChangeNotification]
		public virtual bool Include_Contact_Via_Search { get; set; }
		
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_Matter_Via_Search { get; set; }
		
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_Tag { get; set; }
		
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_TagRelatedContact { get; set; }
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_TagRelatedMatter { get; set; }
		
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_TagRelatedDocumentFile { get; set; }
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_TagRelatedDocumentFolder { get; set; }
		
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_TagRelatedArInvoice { get; set; }
		
	 
	
		[IgnoreAutoChangeNotification]
		public virtual bool Include_Office { get; set; }
		
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_OfficeParticipatingUser { get; set; }
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_OfficeParticipatingMatter { get; set; }
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_OfficeParticipatingContact { get; set; }
		
		[IgnoreAutoChangeNotification]
		public virtual bool Include_User { get; set; }		
	}
}
