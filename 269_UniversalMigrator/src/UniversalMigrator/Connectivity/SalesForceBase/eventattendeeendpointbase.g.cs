namespace UniversalMigrator.Connectivity.SalesForceBase;

public class EventAttendeeEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public EventAttendeeEndpointBase()
		: base("EventAttendee")
	{
	}
}
