using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Box.Wpf;

/// <summary>
/// The Box sign-in form: the Box deployment to sign in to, and the API clients the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public Shard Shard { get; set; } = Shards.Production;
}
