using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Uris;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Clio.Wpf;

/// <summary>
/// The Clio sign-in form: the Clio region (shard) to sign in to, and the cached API clients the
/// sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<CachedApiClient>
{
	public Shard Shard { get; set; } = Shards.NA;
}
