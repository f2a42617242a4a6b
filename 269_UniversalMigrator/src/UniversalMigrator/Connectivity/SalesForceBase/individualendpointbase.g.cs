namespace UniversalMigrator.Connectivity.SalesForceBase;

public class IndividualEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public IndividualEndpointBase()
		: base("Individual")
	{
	}
}
