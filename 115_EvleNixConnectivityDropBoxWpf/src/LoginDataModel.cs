using PostSharp.Patterns.Model;
using UniversalMigrator.Common.DropBox;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.DropBox.Wpf;

/// <summary>
/// The sign-in state of the DropBox extractor: the API clients that the sign-in produced, and the
/// permission set (user or team application) that a browser or access-token sign-in asks for.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public ApplicationPermissionSet PermissionSet { get; set; }
}
