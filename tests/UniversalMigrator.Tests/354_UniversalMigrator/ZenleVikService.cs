using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Tests.Connectivity.ZenleVik;

/// <summary>
/// An in-memory service that answers like the web API without looking at its paths: a list read
/// (the one GET that carries page_size) gets the records set for it, any other GET the signed-in
/// user, a POST the record it names with a new id, and a PUT or DELETE the record of its id.
/// </summary>
internal sealed class ZenleVikService : HttpMessageHandler
{
	public string List { get; set; } = "[]";

	public List<(HttpMethod Method, string Path, JsonNode? Body)> Writes { get; } = [];

	private long NextId = 500;

	protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		var Uri = Request.RequestUri!;
		var Body = Request.Content is null ? null : JsonNode.Parse(await Request.Content.ReadAsStringAsync(Token));
		string Text;
		if (Request.Method == HttpMethod.Get)
		{
			Text = Uri.Query.Contains("page_size=") ? List : """{"id":1,"email":"ann@firm.test","first_name":"Ann","last_name":"Lee","active":true}""";
		}
		else
		{
			lock (Writes)
				Writes.Add((Request.Method, Uri.AbsolutePath, Body));
			var Id = Request.Method == HttpMethod.Post ? Interlocked.Increment(ref NextId) : long.Parse(Uri.Segments[^1]);
			var Record = Body?.AsObject().DeepClone().AsObject() ?? [];
			Record["id"] = Id;
			Text = Record.ToJsonString();
			// A POST of options alone adds them to a pick-list field, which answers with its options.
			if (Request.Method == HttpMethod.Post && Body?["name"] is null && Body?["list_options"] is JsonArray Options)
				Text = new JsonArray([.. Options.Select(x => new JsonObject { ["key"] = $"{Id}", ["option"] = x?["option_value"]?.DeepClone() })]).ToJsonString();
		}
		return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// A client of one firm sending through this service, as the sign-in would make it.
	/// </summary>
	public ApiClient Connect() => new Client(this);

	private sealed class Client(HttpMessageHandler Handler) : ApiClient(
		TestApplication, TestShard, new AuthorizationResponseJson { Access_Token = "token-1" },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)), HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler)),
		false, new UserJson { Id = 1, Email = "ann@firm.test" }, new FirmJson { Name = "Lee Law", Url = "https://firm.zenlevik.test/" });

	private static readonly Shard TestShard = new() { Name = "test", ApiHost = ShardHosts.CreateHttps("api.zenlevik.test"), AuthHost = ShardHosts.CreateHttps("auth.zenlevik.test") };

	private static readonly Application TestApplication = new() { Shard = TestShard, Name = "Test", Key = "key", Secret = "secret", RedirectUri = "https://localhost/" };
}
