namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ContentVersionCommentEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public ContentVersionCommentEndpointBase()
		: base("ContentVersionComment")
	{
	}
}
