using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Tests.Connectivity.CenterBase;

/// <summary>
/// Answers like the service: its object definitions, the fields of each, a query of a
/// definition's instances (one result set, one page), the signed-in user, the form post that
/// saves an instance, answered with the saved instance's id in the page's list item, the file
/// system's folder listings and the test's own answers by path (downloads).
/// </summary>
internal sealed class CenterService : HttpMessageHandler
{
	/// <summary>Definition id → name.</summary>
	public Dictionary<long, string> Definitions { get; } = [];

	/// <summary>Definition id → its fields as the service sends them (a JSON array).</summary>
	public Dictionary<long, string> Fields { get; } = [];

	/// <summary>Definition id → its instances as the service sends them (a JSON array).</summary>
	public Dictionary<long, string> Instances { get; } = [];

	/// <summary>Folder path → its file system listing as the service sends it (a JSON object).</summary>
	public Dictionary<string, string> Folders { get; } = [];

	/// <summary>Any other path → its answer: a download's content, or the JSON a call returns.</summary>
	public Dictionary<string, string> Files { get; } = [];

	/// <summary>The saved instances: the form of each post, in order.</summary>
	public List<List<KeyValuePair<string, string>>> Saved { get; } = [];

	protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		var Path = Request.RequestUri!.AbsolutePath.Trim('/');
		var Query = System.Web.HttpUtility.ParseQueryString(Request.RequestUri.Query);
		var Body = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
		var Form = Request.Content is FormUrlEncodedContent ? Body.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('=')).Select(x => KeyValuePair.Create(WebUtility.UrlDecode(x[0]), WebUtility.UrlDecode(x.ElementAtOrDefault(1) ?? ""))).ToList() : [];
		string Value(string Key) => Form.FirstOrDefault(x => x.Key == Key).Value ?? "";

		return Path switch
		{
			"api/core/me" => Json("""{"user":{"user_id":"U1","user_name":"ann","display_name":"Ann Admin","user_email":"ann@example.com","user_category":"ADMIN"}}"""),
			"api/v1/objectdefinitions/get" => Json(JsonSerializer.Serialize(Definitions.Select(x => new { Key = $"{x.Key}", x.Value }))),
			"Object/Document/GetFields.ashx" => Json(Fields.GetValueOrDefault(long.Parse(Query["docdefid"]!), "[]")),
			"api/v1/objectinstances/queries/executequery" => Json($$"""{"ResultSetId":"rs-{{ObjectType(Body)}}","ResultsCount":{{Count(ObjectType(Body))}}}"""),
			"api/v1/objectinstances/get" => Json(Value("from") == "0" ? Instances.GetValueOrDefault(long.Parse(Value("objectDefinitionId")), "[]") : "[]"),
			"api/v1/objectinstances/instance/editinstancedata" => Request.Method == HttpMethod.Get ? new(HttpStatusCode.OK) { Content = new StringContent("<html><body></body></html>", Encoding.UTF8, "text/html") } : Save(Form),
			"api/v1/filesystem/data" => Json(Folders.GetValueOrDefault(Value("path"), """{"Data":[]}""")),
			_ => Files.TryGetValue(Path, out var File) ? Json(File) : new HttpResponseMessage(HttpStatusCode.NotFound),
		};
	}

	private static long ObjectType(string Body) => JsonDocument.Parse(Body).RootElement.GetProperty("storedQuery").GetProperty("ObjectType").GetInt64();

	private int Count(long Definition) => JsonDocument.Parse(Instances.GetValueOrDefault(Definition, "[]")).RootElement.GetArrayLength();

	private HttpResponseMessage Save(List<KeyValuePair<string, string>> Form)
	{
		string Id;
		lock (Saved)
		{
			Saved.Add(Form);
			Id = Form.FirstOrDefault(x => x.Key == "objectInstanceId").Value ?? $"{Form.First(x => x.Key == "objectDefinitionId").Value}-{Saved.Count}";
		}
		return new(HttpStatusCode.OK) { Content = new StringContent($"""<html><body><div><div><div><ol><li data-db-id="{Id}">saved</li></ol></div></div></div></body></html>""", Encoding.UTF8, "text/html") };
	}

	private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
}

/// <summary>
/// A client signed in to the service at center.test, whose requests go to the in-memory service.
/// </summary>
internal sealed class CenterClient(CenterService Service) : ApiClient(
	new Shard { Name = "test", ApiHost = ShardHosts.CreateHttps("center.test") },
	new ApiClientToken { AspxAuth = "cookie-1" },
	HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)),
	HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)));
