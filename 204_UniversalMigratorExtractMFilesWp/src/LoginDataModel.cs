using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.MFiles.Wpf
{
	/// <summary>
	/// The sign-in choices for one vault server: the shared login modes of the base, and the server
	/// to sign in to.
	/// </summary>
	[NotifyPropertyChanged]
	public class LoginDataModel : AuthenticationDataModel<ApiClient>
	{
		public Shard? Shard { get; set; }
	}
}
