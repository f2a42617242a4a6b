using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.ZenleVik.Wpf;

/// <summary>
/// The sign-in form: the shard to sign in to, and the API clients the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public Shard Shard { get; set; } = Shards.Production;
}
