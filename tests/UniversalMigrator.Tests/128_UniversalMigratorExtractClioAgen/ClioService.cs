using System.Net;
using System.Net.Http;
using System.Text;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Tests.Extract.Clio;

/// <summary>
/// An in-memory service that answers like the Clio API: the current user, the listings by their
/// path (one page each, every other listing empty), the record a write creates or changes by the
/// path written to, and a delete with no content; it keeps every write. Its clients cache into a
/// local file that goes with the service.
/// </summary>
internal sealed class ClioService : HttpMessageHandler
{
	private readonly string CachePath = Path.Combine(Path.GetTempPath(), $"clio-cache-{Guid.NewGuid():N}.sqlite");

	public Dictionary<string, string> Listings { get; } = [];

	public Dictionary<string, string> Written { get; } = [];

	public List<(HttpMethod Method, string Path, string? Body)> Writes { get; } = [];

	protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		var Path = Request.RequestUri!.AbsolutePath.Replace(".json", "");
		if (Request.Method != HttpMethod.Get)
		{
			var Sent = Request.Content is null ? null : await Request.Content.ReadAsStringAsync(Token);
			lock (Writes)
				Writes.Add((Request.Method, Path, Sent));
			if (Request.Method == HttpMethod.Delete)
				return new HttpResponseMessage(HttpStatusCode.NoContent) { RequestMessage = Request };
			return Reply("""{"data":""" + Written[Path] + "}", Request);
		}
		return Reply(Path == "/api/v4/users/who_am_i"
			? """{"data":{"id":1,"first_name":"Ann","last_name":"Lee","name":"Ann Lee","email":"ann@firm.test","enabled":true,"account_owner":true,"initials":"AL"}}"""
			: """{"data":[""" + Listings.GetValueOrDefault(Path) + """],"meta":{"records":1,"paging":{}}}""", Request);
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
		Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
		File.Delete(CachePath);
	}
}
