/*
 * Routes DownloadAsync through the inherited InvokeAsync, capturing the file request in a lambda.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class BlobEndpointAggregator : EndpointAggregator<IBlobEndpoint>, IBlobEndpoint
{
	public Task<RemoteFileInfo> DownloadAsync(FileRequest Request)
	{
		return InvokeAsync((IBlobEndpoint x) => x.DownloadAsync(Request));
	}
}
