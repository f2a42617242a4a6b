namespace UniversalMigrator.Connectivity.SalesForceBase;

public class EmailMessageEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public EmailMessageEndpointBase()
		: base("EmailMessage")
	{
	}
}
