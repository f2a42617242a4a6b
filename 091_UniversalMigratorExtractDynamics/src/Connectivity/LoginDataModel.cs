using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Wpf;
using ApiClient = UniversalMigrator.Connectivity.Dynamics.ApiClient;

namespace UniversalMigrator.Connectivity.Dynamics.Wpf;

/// <summary>
/// The Dynamics sign-in form: the organisation's host, the session cookie typed into the session
/// token field, and the API clients the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public string? HostName { get; set; }

	public Shard GetShard() => new() { Name = HostName.Coalesce(), HostName = HostName.Coalesce() };

	public ApiClientToken GetAccessToken() => new() { CrmOwinAuth = LoginMode_IsSessionToken_Value.Coalesce() };
}
