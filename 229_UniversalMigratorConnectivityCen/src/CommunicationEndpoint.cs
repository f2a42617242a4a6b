/*
 * Fetches communications from the remote API in two steps: GetAsync asks the download handler
 * about an id and turns the reply into either a downloadable message descriptor or an inline
 * database email, and DownloadAsync streams a descriptor's URL into a temporary file. The id
 * overload chains both steps.
 */
using System.Collections.Immutable;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CenterBase;

public class CommunicationEndpoint
	: Endpoint
{
	/// <summary>
	/// Reply of the download handler; Url and Email are alternative payloads, checked in that order
	/// by GetAsync.
	/// </summary>
	record DownloadResponseJson
		: JsonRecord
	{
		public string? MethodName { get; init; }
		public bool Success { get; init; }
		public string? Url { get; init; }
		public DbCommunicationJson? Email { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Url);
	}

	public async Task<CommunicationJson?> GetAsync(string Id, CancellationToken Token = default)
	{
		CommunicationJson? ret = null;
		// A null Id is sent as an empty id, and synchronous=true goes on every request.
		string uri = ApiClient.Shard.ApiHost.AbsoluteUri("Communications/Download.ashx", new[]
			{
				("id", Id ?? string.Empty),
				("synchronous", "true"),
			});

		DownloadResponseJson? resJson = await ApiClient.GetJsonAsync<DownloadResponseJson>(ApiClient.DefaultSender, uri, Token: Token).DefaultAwait();
		// A successful reply with a blank Url falls through to the Email check; with neither
		// payload, null is returned.
		if (resJson?.Success == true
		    && resJson?.Url is string url
		    && url.IsNotBlank()
		)
		{
			ret = new MsgCommunicationJson
			{
				DownloadUrl = url,
			};
		}
		else if (resJson?.Email is DbCommunicationJson dbCommJson)
		{
			ret = dbCommJson;
		}
		return ret;
	}

	public async Task<TemporaryFile?> DownloadAsync(CommunicationJson Input, CancellationToken Token = default)
	{
		TemporaryFile? ret = null;
		// Only message descriptors carry a download location, so a DbCommunicationJson or null
		// input returns null without any request.
		if (Input is MsgCommunicationJson msgCommJson
		    && msgCommJson.DownloadUrl is string url
		    && url.IsNotBlank()
		)
		{
			string uri = ApiClient.Shard.ApiHost.AbsoluteUri(url);
			ret = await (await ApiClient.GetResponseAsync(ApiClient.BlobSender, uri, Token: Token).DefaultAwait())
				.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
		}
		return ret;
	}

	public async Task<TemporaryFile?> DownloadAsync(string Id, CancellationToken Token = default)
	{
		CommunicationJson? response = await GetAsync(Id, Token).DefaultAwait();
		return await DownloadAsync(response, Token).DefaultAwait();
	}
}
