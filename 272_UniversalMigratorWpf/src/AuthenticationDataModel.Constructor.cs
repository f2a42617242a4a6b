/*
 * Builds the authentication model by hooking its own property-change events when available, then
 * starting five cache-path settings at one shared folder.
 */
using System.ComponentModel;

namespace UniversalMigrator.Wpf
{
	public partial class AuthenticationDataModel : DisplayClass
	{
		public AuthenticationDataModel()
		{
			// The handler is attached only when the runtime type implements
			// INotifyPropertyChanged; otherwise no change events reach This_PropertyChanged.
			if (this is INotifyPropertyChanged notifyPropertyChanged)
				notifyPropertyChanged.PropertyChanged += This_PropertyChanged;

			Authorization_IsPrivate_CachePath_Path = Entry.Location.FolderPath;
			Authorization_ServiceTokenCsv_SaveTo_CachePath = Entry.Location.FolderPath;
			Authorization_ServiceTokenCsv_LoadFrom_CachePath = Entry.Location.FolderPath;
			Authorization_UserCsv_SaveTo_CachePath = Entry.Location.FolderPath;
			Authorization_UserCsv_LoadFrom_CachePath = Entry.Location.FolderPath;
		}
	}
}
