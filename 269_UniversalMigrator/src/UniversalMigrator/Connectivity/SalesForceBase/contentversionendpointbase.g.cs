namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ContentVersionEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	public ContentVersionEndpointBase()
		: base("ContentVersion")
	{
	}

	public async Task<TemporaryFile?> DownloadAsync(String Id, CancellationToken Token = default)
	{
		TemporaryFile? ret = null;
		if (Id.IsNotBlank())
		{
			var uri = ApiClient.MyUri($"/services/data/{Configuration.ApiVersion}/sobjects/ContentVersion/{Id}/VersionData");
			var request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);
			ret = await ApiClient.Sender.SendAsync(request, Token).ReadSuccessAsTemporaryFileAsync(Token);
		}
		return ret;
	}
}
