namespace UniversalMigrator.Connectivity.SalesForceBase;

public class EmailMessageRelationEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public EmailMessageRelationEndpointBase()
		: base("EmailMessageRelation")
	{
	}
}
