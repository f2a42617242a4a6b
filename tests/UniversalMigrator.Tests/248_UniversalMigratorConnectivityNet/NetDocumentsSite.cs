using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Tests.Connectivity.NetDocuments;

/// <summary>
/// A local site that answers like the NetDocuments service for the NetDocuments module tests: each
/// call "METHOD /path" gets the test's answer (a JSON body, or "METHOD /path?text" for a call whose
/// query or body holds that text), anything else is not found with the service's error body. A read
/// by ids (a body with "ids") gets only the items of the answer that it asked for. It keeps the
/// calls made and their bodies; its shard points every host at it.
/// </summary>
internal sealed class NetDocumentsSite : IDisposable
{
	private readonly HttpListener Listener = new();

	public string HostName { get; }

	public Dictionary<string, string> Answers { get; } = [];

	public List<(string Call, string Body)> Calls { get; } = [];

	public NetDocumentsSite()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0);
		Port.Start();
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public Shard Shard => new()
	{
		UserHost = ShardHosts.Create("http", HostName),
		ApiHost = ShardHosts.Create("http", HostName),
		UploadHost = ShardHosts.Create("http", HostName),
	};

	/// <summary>
	/// A client signed in with an access token on the site, as the access-token sign-in makes it; it
	/// checks the token by reading the current user, so the site answers that call.
	/// </summary>
	public async Task<ApiClient> ConnectAsync()
	{
		Answers.TryAdd("GET /v4/users/emailaddresses", """{"Id":"u0","Email":"admin@firm.test","DisplayName":"Admin"}""");
		var App = new Application { Shard = Shard, Name = "Test", Key = "key", Secret = "secret", RedirectUri = $"http://{HostName}/", Scopes = "full" };
		return await ApiClient.FromTokenAsync(App, AuthResponseJsons.FromAccessToken("token", DateTimeOffset.Now)!) ?? throw new InvalidOperationException("The site refused the token.");
	}

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			HttpListenerContext Context;
			try
			{
				Context = await Listener.GetContextAsync();
			}
			catch (Exception Error) when (Error is HttpListenerException or ObjectDisposedException)
			{
				return;
			}

			var Call = $"{Context.Request.HttpMethod} {Uri.UnescapeDataString(Context.Request.Url!.AbsolutePath)}";
			var Query = Uri.UnescapeDataString(Context.Request.Url.Query);
			var Body = await new StreamReader(Context.Request.InputStream).ReadToEndAsync();
			lock (Calls)
				Calls.Add((Call, Body));

			var Answer = Answers.Where(x => x.Key.Split('?') is var Key && Key[0] == Call && (Key.Length == 1 || Query.Contains(Key[1]) || Body.Contains(Key[1])))
				.OrderByDescending(x => x.Key.Length).Select(x => x.Value).FirstOrDefault();
			if (Answer is not null && Body.StartsWith('{') && JsonNode.Parse(Body)?["ids"] is JsonArray Ids && JsonNode.Parse(Answer) is JsonArray Items)
				Answer = new JsonArray([.. Items.Where(x => Ids.Any(Id => $"{Id}" == $"{x?["EnvId"]}")).Select(x => x?.DeepClone())]).ToJsonString();
			var Found = Answer is not null;
			Context.Response.StatusCode = Found ? 200 : 404;
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Found ? Answer! : """{"Error":"not found"}"""));
			Context.Response.Close();
		}
	}

	public void Dispose() => Listener.Close();
}
