namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ProfileEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public ProfileEndpointBase()
		: base("Profile")
	{
	}
}
