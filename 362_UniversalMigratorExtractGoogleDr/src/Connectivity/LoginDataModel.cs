using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Google.Wpf;

/// <summary>
/// The sign-in state of the drive extractor: the API clients that the sign-in produced, and the
/// shard that a browser sign-in goes to.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public Shard Shard { get; set; } = Shards.Production;
}
