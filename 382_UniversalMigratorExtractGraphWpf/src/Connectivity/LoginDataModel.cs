using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Graph.Wpf;

/// <summary>
/// The Microsoft Graph sign-in form: the cloud to sign in to, and the API clients the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>
{
	public Shard Shard { get; set; } = Shards.Default;

	/// <summary>
	/// The service account typed into the form (tenant, client id, secret); empty until all three
	/// are filled in. No authority host is given, so the sign-in uses the public cloud's.
	/// </summary>
	public ImmutableArray<ServiceAccountApiClientToken> GetServiceTokens()
	{
		if (LoginMode_IsTenant_Value.IsNotBlank() && LoginMode_IsKey_Value.IsNotBlank() && LoginMode_IsSecret_Value.IsNotBlank())
		{
			return
			[
				new ServiceAccountApiClientToken
				{
					TenantId = LoginMode_IsTenant_Value!,
					ClientId = LoginMode_IsKey_Value!,
					ClientSecret = LoginMode_IsSecret_Value!,
					AuthorityHost = null!
				}
			];
		}

		return [];
	}
}
