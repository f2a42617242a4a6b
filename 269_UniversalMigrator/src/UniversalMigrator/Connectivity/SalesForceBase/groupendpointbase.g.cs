namespace UniversalMigrator.Connectivity.SalesForceBase;

public class GroupEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public GroupEndpointBase()
		: base("Group")
	{
	}
}
