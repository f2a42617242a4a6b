namespace UniversalMigrator.Connectivity.SalesForceBase;

public class EventEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public EventEndpointBase()
		: base("Event")
	{
	}
}
