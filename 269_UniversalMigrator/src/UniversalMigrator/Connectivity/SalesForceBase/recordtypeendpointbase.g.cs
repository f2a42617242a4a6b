namespace UniversalMigrator.Connectivity.SalesForceBase;

public class RecordTypeEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public RecordTypeEndpointBase()
		: base("RecordType")
	{
	}
}
