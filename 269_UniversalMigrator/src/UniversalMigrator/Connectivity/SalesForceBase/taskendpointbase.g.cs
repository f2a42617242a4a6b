namespace UniversalMigrator.Connectivity.SalesForceBase;

public class TaskEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public TaskEndpointBase()
		: base("Task")
	{
	}
}
