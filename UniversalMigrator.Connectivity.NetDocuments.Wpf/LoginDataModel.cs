using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.NetDocuments.Wpf;

/// <summary>
/// The NetDocuments sign-in form: the region (shard) to sign in to, and the API clients the sign-in
/// produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public Shard Shard { get; set; } = Shards.Production.NA;
}
