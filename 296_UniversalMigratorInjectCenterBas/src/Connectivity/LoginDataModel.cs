using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.CenterBase.Wpf;

/// <summary>
/// The sign-in form: the site typed in (a full address or just its host name), and the clients
/// signed in through it.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public string Shard_Url { get; set; } = "";

	/// <summary>
	/// Null while the typed text is no site address.
	/// </summary>
	[SafeForDependencyAnalysis]
	public Shard? Shard => Shards.TryParse(Shard_Url ?? "");

	[SafeForDependencyAnalysis]
	public bool Shard_IsValid => Shard is not null;
}
