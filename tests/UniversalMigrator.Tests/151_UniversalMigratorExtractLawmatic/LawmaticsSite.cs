using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Tests.Extract.Lawmatics;

/// <summary>
/// A local site that answers like the Lawmatics service: each listing's first page holds the
/// records that the test gives it and those posted since (later pages are empty), a kept record
/// is read by its path and id, a file's download gives its content, and a record posted, patched
/// or put is kept as the test's answer makes it.
/// </summary>
public sealed class LawmaticsSite : IDisposable
{
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	/// <summary>
	/// The records of each listing, by path ("/people").
	/// </summary>
	public Dictionary<string, string[]> Listings { get; } = [];

	/// <summary>
	/// The record that the site keeps and sends back for a posted or patched one, by the path,
	/// the body and the record kept before (for a patch).
	/// </summary>
	public Func<string, JsonObject, JsonObject?, JsonObject>? Answer { get; init; }

	/// <summary>
	/// The records posted, by path and id ("/notes/7"), as the site keeps them.
	/// </summary>
	private readonly Dictionary<string, JsonObject> Records = [];

	/// <summary>
	/// The records posted or patched, in the order they came, with the id of the record answered.
	/// </summary>
	public List<(string Method, string Path, JsonObject Body, string Id)> Sent { get; } = [];

	public LawmaticsSite()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose() => Listener.Close();

	public const string User = """{"id":"1","type":"user","attributes":{"name":"Ann Lee","email":"ann@firm.test","role":null,"sign_in_count":1,"profile_pic_url":null}}""";

	/// <summary>
	/// A client signed in to this site with an access token.
	/// </summary>
	public async Task<ApiClient> SignInAsync()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Application = new Application { Name = "test", Shard = new Shard { Name = "local", Api = Host, Web = Host }, Key = "k", Secret = "s", RedirectUri = "" };
		return (await ApiClient.FromAccessTokenAsync(Application, new AuthorizationResponseJson { Access_Token = "t1" }))!;
	}

	/// <summary>
	/// A link to one record: {"data":{"id":…,"type":…}}, or an empty link.
	/// </summary>
	public static string Link(string? Type, string? Id = null) => Type is null ? """{"data":null}""" : $$"""{"data":{"id":"{{Id}}","type":"{{Type}}"} }""";

	public static string Links(string Type, params string[] Ids) => $"{{\"data\":[{string.Join(",", Ids.Select(x => Link(Type, x)[8..^1]))}]}}";

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			// The page walker drops the requests of pages past the end, so an answer may find its
			// client gone; each request is answered on its own.
			_ = Task.Run(() => AnswerAsync(Context).ContinueWith(x => x.Exception));
		}
	}

	private async Task AnswerAsync(HttpListenerContext Context)
	{
		string Body;
		try
		{
			Body = await AnswerAsync(Context.Request);
		}
		catch (Exception Error)
		{
			// A request that the site cannot read is refused, rather than left unanswered.
			Context.Response.StatusCode = 400;
			Body = Error.Message;
		}
		Context.Response.ContentType = "application/json";
		await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
		Context.Response.Close();
	}

	private async Task<string> AnswerAsync(HttpListenerRequest Request)
	{
		var Path = Request.Url!.AbsolutePath;
		if (Request.HttpMethod is "POST" or "PATCH" or "PUT")
		{
			var Text = await new StreamReader(Request.InputStream).ReadToEndAsync();
			// An upload is a form: its fields, and the file's name and content, are kept by name.
			var Posting = Request.ContentType?.StartsWith("multipart/") == true
				? new JsonObject(Regex.Matches(Text, "name=\"?([^\";\r]+)\"?(?:; filename=\"?([^\"\r]+)\"?)?\r\n(?:[^\r]+\r\n)*\r\n(.*?)\r\n--", RegexOptions.Singleline)
					.GroupBy(x => x.Groups[1].Value, x => x.Groups[2].Success ? $"{x.Groups[2].Value}: {x.Groups[3].Value}" : x.Groups[3].Value)
					.Select(x => KeyValuePair.Create(x.Key, (JsonNode?)string.Join("/", x))))
				: JsonNode.Parse(Text)!.AsObject();
			lock (Sent)
			{
				var Before = Records.GetValueOrDefault(Path);
				var Record = Answer!(Path, Posting, Before);
				Records[Before is null ? $"{Path}/{Record["id"]}" : Path] = Record;
				Sent.Add((Request.HttpMethod, Path, Posting, (string)Record["id"]!));
				return $$"""{"data":{{Record.ToJsonString()}}}""";
			}
		}
		lock (Sent)
			if (Records.GetValueOrDefault(Path) is { } Record)
				return $$"""{"data":{{Record.ToJsonString()}}}""";
		if (Path == "/users/whoami")
			return $$"""{"data":{{User}}}""";
		if (Path.StartsWith("/document_files/download/"))
			return $"content of {Path[25..]}";
		// A listing's first page holds the test's records and those posted since.
		lock (Sent)
			return $$"""{"data":[{{(Request.QueryString["page"] == "1" ? string.Join(",", [.. Listings.GetValueOrDefault(Path) ?? [], .. Records.Where(x => x.Key.StartsWith($"{Path}/")).Select(x => x.Value.ToJsonString())]) : "")}}]}""";
	}
}
