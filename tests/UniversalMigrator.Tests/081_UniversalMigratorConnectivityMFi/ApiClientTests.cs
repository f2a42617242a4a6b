/*
 * Runs the API client against an in-memory message handler that answers from the parsed query
 * pairs and records every request. The tests cover the windowed object query, the query pairs
 * produced by each search condition, operator inversion, and how error replies turn into
 * exceptions. Connect wires one fake server to a client with a fixed shard URI and token, and the
 * recorded requests are then checked for their URL, headers and query pairs.
 */
using System.Net;
using System.Net.Http;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Tests.ConnectivityMFiles;

public class ApiClientTests
{
	/// <summary>
	/// Answers each request with Reply(query pairs) and keeps the requests.
	/// </summary>
	private sealed class Server(Func<List<(string Key, string Value)>, (HttpStatusCode Status, string Body)> Reply) : HttpMessageHandler
	{
		/// <summary>
		/// Kept so that tests can inspect URLs, headers and query pairs after the calls have
		/// finished.
		/// </summary>
		public List<HttpRequestMessage> Received { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// The lock guards the list in case the client sends requests concurrently.
			lock (Received)
			{
				Received.Add(Request);
			}
			// The reply depends only on the query pairs, never on the path or headers.
			var (Status, Body) = Reply(Query(Request));
			return new HttpResponseMessage(Status) { Content = new StringContent(Body) };
		}
	}

	/// <summary>
	/// Every pair must contain '=', because x[1] is read unconditionally. Keys such as "ID&gt;="
	/// only survive the split if the client percent-encodes them; a raw "ID&gt;==1000" would split
	/// into three parts.
	/// </summary>
	private static List<(string Key, string Value)> Query(HttpRequestMessage Request) =>
		Request.RequestUri!.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
			.Select(x => x.Split('='))
			.Select(x => (Uri.UnescapeDataString(x[0]), Uri.UnescapeDataString(x[1])))
			.ToList();

	private static ApiClient Connect(Server Server) =>
		new(new Shard { Uri = "https://vault.example/REST" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Server)), new ApiClientToken { Value = "token-1" });

	/// <summary>
	/// The page always reports MoreResults false. Each id x yields ObjectGuid "g{x}" and ObjVer ID
	/// x, so Page(1200) gives one item with GUID "g1200" and version id 1200.
	/// </summary>
	private static string Page(params int[] Ids) =>
		"{\"Items\":[" + string.Join(",", Ids.Select(x => $"{{\"ObjectGuid\":\"g{x}\",\"Title\":\"Doc {x}\",\"ObjVer\":{{\"ID\":{x},\"Type\":0,\"Version\":1}}}}")) + "],\"MoreResults\":false}";

	[Fact]
	public async Task GetQueryAsync_WalksIdWindows_AndProbesPastAnEmptyWindow()
	{
		// IDs 1 and 2 in the first window, none in the second, 1200 in the third, nothing after.
		var Server = new Server(Query =>
		{
			// Single requires exactly one "ID>=" pair on every request, including the probes.
			var From = Query.Where(x => x.Key == "ID>=").Select(x => int.Parse(x.Value)).Single();
			// Keeps the ids from From up to the "ID<" bound, if one is present: ID>=1000 and
			// ID<1500 leave [1200].
			int[] Ids = [.. new[] { 1, 2, 1200 }.Where(x => x >= From && Query.All(y => y.Key != "ID<" || x < int.Parse(y.Value)))];
			// A "Limit=1" request gets at most the first matching id, which is how a probe past an
			// empty window learns whether higher ids exist.
			return (HttpStatusCode.OK, Page(Query.Any(x => x is ("Limit", "1")) ? Ids.Take(1).ToArray() : Ids));
		});
		var Client = Connect(Server);

		var Objects = await Client.Object.GetQueryAsync("vault-7", [ISearchConditions.IncludeDeleted()]).AsItems().ToListAsync();

		Assert.Equal(["g1", "g2", "g1200"], Objects.Select(x => x.Id));
		Assert.Equal(1200, Objects[2].Version.Id);

		// Full window requests are those with Limit 500; Limit 1 probes are left out.
		var Windows = Server.Received.Select(Query).Where(x => x.Contains(("Limit", "500"))).ToList();
		Assert.Equal(4, Windows.Count);
		// The IncludeDeleted condition is sent on every window as the pair ("IncludeDeleted",
		// "1").
		Assert.All(Windows, x => Assert.Contains(("IncludeDeleted", "1"), x));
		Assert.Contains(Windows, x => x.Contains(("ID>=", "1000")) && x.Contains(("ID<", "1500")));
		Assert.All(Server.Received, x =>
		{
			Assert.StartsWith("https://vault.example/REST/objects?", x.RequestUri!.AbsoluteUri);
			Assert.Equal("token-1", x.Headers.GetValues("X-Authentication").Single());
			Assert.Equal("vault-7", x.Headers.GetValues("X-Vault").Single());
		});
	}

	[Fact]
	public void Conditions_GiveTheirQueryPairs()
	{
		ISearchCondition[] Conditions =
		[
			ISearchConditions.Property(1020).IsLessThanOrEqualTo().Value(10),
			ISearchConditions.Property(5).DoesNotMatch().Value("A*"),
			ISearchConditions.Property(27).IsNotEqualTo().Value(true),
			ISearchConditions.IncludeDeleted(false),
			ISearchConditions.Limit(3),
		];

		// Five conditions give four pairs: IncludeDeleted(false) contributes none, and true is
		// sent as "Yes".
		Assert.Equal([("Property1020<=", "10"), ("Property5!*", "A*"), ("Property27!=", "Yes"), ("Limit", "3")], Conditions.SelectMany(x => x.GetQueryParameters()));
	}

	[Fact]
	public void Invert_PairsEachOperatorWithItsOpposite()
	{
		(ISearchOperator, ISearchOperator)[] Pairs =
		[
			(ISearchOperators.IsEqualTo, ISearchOperators.IsNotEqualTo),
			(ISearchOperators.IsLessThan, ISearchOperators.IsNotLessThan),
			(ISearchOperators.IsLessThanOrEqualTo, ISearchOperators.IsNotLessThanOrEqualTo),
			(ISearchOperators.IsGreaterThan, ISearchOperators.IsNotGreaterThan),
			(ISearchOperators.IsGreaterThanOrEqualTo, ISearchOperators.IsNotGreaterThanOrEqualTo),
			(ISearchOperators.Matches, ISearchOperators.DoesNotMatch),
			(ISearchOperators.Contains, ISearchOperators.DoesNotContain),
			(ISearchOperators.StartsWith, ISearchOperators.DoesNotStartsWith),
		];

		Assert.All(Pairs, x =>
		{
			// Assert.Same requires Invert to return the shared operator instance in both
			// directions, not an equal copy.
			Assert.Same(x.Item2, x.Item1.Invert());
			Assert.Same(x.Item1, x.Item2.Invert());
		});
	}

	[Theory]
	[InlineData("ForbiddenException", true)]
	[InlineData("forbiddenexception", true)]
	[InlineData("NotFoundException", false)]
	public async Task ErrorReply_ThrowsTheServerMessage_AsUnauthorizedOnlyForForbidden(string Name, bool Unauthorized)
	{
		// The $$ raw string makes single braces literal JSON, with only {{Name}} interpolated.
		var Client = Connect(new Server(_ => (HttpStatusCode.BadRequest, $$"""{"ExceptionName":"{{Name}}","Message":"Refused","Status":400}""")));

		var Error = await Assert.ThrowsAnyAsync<ApiException>(() => Client.Vault.ListAsync());

		Assert.Equal("Refused", Error.Message);
		// The match on the exception name ignores case, and any other name still throws an
		// ApiException that carries the server's Message.
		Assert.Equal(Unauthorized, Error is UnathorizedApiException);
	}
}
