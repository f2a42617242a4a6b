namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ContentWorkspaceEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public ContentWorkspaceEndpointBase()
		: base("ContentWorkspace")
	{
	}
}
