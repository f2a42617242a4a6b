using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Tests.Extract.Clio;

/// <summary>
/// An in-memory service that answers like the Clio API: the current user, the listings by their
/// path (one page each with the records written there after those given, every other listing
/// empty), a record by its path and id, a file by its path (a download by a redirect to a local
/// listener that hands it), a write with the record that Written gives for its path or else with
/// the record it names (an update) or a new one, and a delete with no content; a write to a path
/// it no longer knows answers 404 with the service's not-found error; a new document's parts are
/// put to the upload addresses its answer names, on the local listener. It keeps every write with
/// its answer, and every part put. Its clients cache into a local file that goes with the service.
/// </summary>
internal sealed class ClioService : HttpMessageHandler
{
	private readonly string CachePath = Path.Combine(Path.GetTempPath(), $"clio-cache-{Guid.NewGuid():N}.sqlite");

	private long LastId = 1000;

	public Dictionary<string, string> Listings { get; } = [];

	public Dictionary<string, string> Written { get; } = [];

	public List<(HttpMethod Method, string Path, string? Body)> Writes { get; } = [];

	/// <summary>
	/// The record each write got back, in the order of Writes (none for a delete).
	/// </summary>
	public List<JsonNode?> Answers { get; } = [];

	public HashSet<string> Gone { get; } = [];

	/// <summary>
	/// The files the service hands, by their path.
	/// </summary>
	public Dictionary<string, string> Files { get; } = [];

	/// <summary>
	/// The bytes put to each upload address, by its path.
	/// </summary>
	public Dictionary<string, byte[]> Uploaded { get; } = [];

	private HttpListener? Uploads;

	/// <summary>
	/// The records written, by path and id, each as its writes left it.
	/// </summary>
	private readonly Dictionary<(string Path, string Id), JsonObject> Records = [];

	protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		var Path = Request.RequestUri!.AbsolutePath.Replace(".json", "");
		if (Request.Method != HttpMethod.Get)
		{
			var Sent = Request.Content is null ? null : await Request.Content.ReadAsStringAsync(Token);
			var Answer = Gone.Contains(Path) || Request.Method == HttpMethod.Delete ? null : Written.TryGetValue(Path, out var Record) ? Record : Recorded(Path, Sent);
			lock (Writes)
			{
				Writes.Add((Request.Method, Path, Sent));
				Answers.Add(Answer is null ? null : JsonNode.Parse(Answer));
			}
			if (Gone.Contains(Path))
				return new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent($$$"""{"error":{"type":"{{{NotFoundException.Type}}}","message":"gone"}}""", Encoding.UTF8, "application/json"), RequestMessage = Request };
			if (Request.Method == HttpMethod.Delete)
				return new HttpResponseMessage(HttpStatusCode.NoContent) { RequestMessage = Request };
			return Reply("""{"data":""" + Answer + "}", Request);
		}
		if (Path == "/api/v4/users/who_am_i")
			return Reply("""{"data":{"id":1,"first_name":"Ann","last_name":"Lee","name":"Ann Lee","email":"ann@firm.test","enabled":true,"account_owner":true,"initials":"AL","account":{"id":9,"name":"Lee Legal"}}}""", Request);
		if (Files.TryGetValue(Path, out var File))
			return Path.EndsWith("/download")
				? new HttpResponseMessage(HttpStatusCode.SeeOther) { Headers = { Location = new Uri($"{Listener()}{Path.TrimStart('/')}") }, RequestMessage = Request }
				: new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(File), RequestMessage = Request };
		lock (Records)
		{
			if (Path.LastIndexOf('/') is var Slash && long.TryParse(Path[(Slash + 1)..], out _))
				return Reply("""{"data":""" + (Records.GetValueOrDefault((Path[..Slash], Path[(Slash + 1)..]))?.ToJsonString() ?? $$"""{"id":{{Path[(Slash + 1)..]}}}""") + "}", Request);
			var Listed = new[] { Listings.GetValueOrDefault(Path) }.Concat(Records.Where(x => x.Key.Path == Path).Select(x => x.Value.ToJsonString())).Where(x => string.IsNullOrEmpty(x) == false);
			return Reply("""{"data":[""" + string.Join(",", Listed) + """],"meta":{"records":1,"paging":{}}}""", Request);
		}
	}

	/// <summary>
	/// The record that a write leaves, as it answers it: what the request sends (but nulls), with the id that
	/// it names or a new one, every entry of a list it sends with an id of its own, over what
	/// earlier writes left. Calendar entries and custom field values have text ids, as the client's
	/// records read them. A new contact or matter has a root folder; a new document's latest
	/// version names an upload address for each part it sends.
	/// </summary>
	private string Recorded(string Path, string? Sent)
	{
		var Request = Sent is null ? null : JsonNode.Parse(Sent);
		JsonNode NewId(bool Text) => Interlocked.Increment(ref LastId) is var Id && Text ? JsonValue.Create($"{Id}") : JsonValue.Create(Id);
		var Record = Request?["data"]?.DeepClone() as JsonObject ?? [];
		static void WithoutNulls(JsonNode? Node)
		{
			foreach (var Name in (Node as JsonObject)?.Where(x => x.Value is null).Select(x => x.Key).ToList() ?? [])
				Node!.AsObject().Remove(Name);
			foreach (var Inner in (Node as JsonObject)?.Select(x => x.Value) ?? (Node as JsonArray) ?? [])
				WithoutNulls(Inner);
		}
		WithoutNulls(Record);
		Record["id"] = Request?["id"]?.DeepClone() ?? NewId(Path.EndsWith("/calendar_entries"));
		Record["external_properties"] ??= new JsonArray();
		foreach (var (Name, Value) in Record)
			foreach (var Entry in Value as JsonArray ?? [])
				if (Entry is JsonObject Item)
					Item["id"] ??= NewId(Name == "custom_field_values");
		if (Request?["id"] is null && (Path.EndsWith("/contacts") || Path.EndsWith("/matters")))
			Record["folder"] = new JsonObject { ["id"] = NewId(false) };
		if (Record["multiparts"] is JsonArray Parts && Path.EndsWith("/documents"))
			Record["latest_document_version"] = new JsonObject
			{
				["id"] = NewId(false),
				["uuid"] = $"u{Record["id"]}",
				["multiparts"] = new JsonArray([.. Parts.Select(x => new JsonObject
				{
					["part_number"] = x!["part_number"]!.DeepClone(),
					["put_url"] = $"{Listener()}{Record["id"]}/{x["part_number"]}",
					["put_headers"] = new JsonArray(),
				})]),
			};
		lock (Records)
		{
			var Key = (Path, $"{Record["id"]}");
			var Kept = Records.TryGetValue(Key, out var Known) ? Known : Records[Key] = [];
			foreach (var (Name, Value) in Record)
				Kept[Name] = Value?.DeepClone();
			return Kept.ToJsonString();
		}
	}

	/// <summary>
	/// The local listener that takes the uploaded parts and hands the files, started on first use.
	/// </summary>
	private string Listener()
	{
		lock (Uploaded)
		{
			if (Uploads is null)
			{
				var Probe = new TcpListener(IPAddress.Loopback, 0);
				Probe.Start();
				var Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
				Probe.Stop();
				Uploads = new HttpListener { Prefixes = { $"http://127.0.0.1:{Port}/" } };
				Uploads.Start();
				_ = Task.Run(async () =>
				{
					while (Uploads.IsListening && await Uploads.GetContextAsync().ContinueWith(x => x.IsCompletedSuccessfully ? x.Result : null) is { } Context)
					{
						var Path = Context.Request.Url!.AbsolutePath;
						if (Context.Request.HttpMethod == "GET")
							Context.Response.Close(System.Text.Encoding.UTF8.GetBytes(Files.GetValueOrDefault(Path, "")), false);
						else
						{
							using var Bytes = new MemoryStream();
							await Context.Request.InputStream.CopyToAsync(Bytes);
							lock (Uploaded)
								Uploaded[Path] = Bytes.ToArray();
							Context.Response.Close();
						}
					}
				});
			}
			return Uploads.Prefixes.Single();
		}
	}

	private static HttpResponseMessage Reply(string Body, HttpRequestMessage Request) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json"), RequestMessage = Request };

	/// <summary>
	/// A client of the service; the AU shard synchronizes by reading the listings page by page.
	/// </summary>
	public CachedApiClient Connect()
	{
		var Context = new StorageContext(new DbContextOptionsBuilder<StorageContext>().UseSqlite($"Data Source={CachePath}").Options);
		Context.Database.EnsureCreated();
		return new CachedApiClient(new ApiClient(Shards.AU, new AppAccessTokenHandler(new AppAccessToken { AccessToken = "secret" }), new HttpClient(this, false).SendUsingHttpClient()), Context, EnableCaching: true);
	}

	protected override void Dispose(bool Disposing)
	{
		base.Dispose(Disposing);
		Uploads?.Close();
		Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
		File.Delete(CachePath);
	}
}
