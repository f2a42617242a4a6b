namespace UniversalMigrator.Connectivity.SalesForceBase;

public class OpportunityEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public OpportunityEndpointBase()
		: base("Opportunity")
	{
	}
}
