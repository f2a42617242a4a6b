namespace UniversalMigrator.Connectivity.SalesForceBase;

public class LeadEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public LeadEndpointBase()
		: base("Lead")
	{
	}
}
