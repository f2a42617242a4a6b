using System.Net;
using System.Net.Http;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Tests.Extract.PracticePanther;

/// <summary>
/// An in-memory service that answers like the practice-management API: the current user, each list
/// with its body (every list it does not hold with an empty one), and each document download with
/// the document's file, or not found for a file it does not hold; it keeps the downloads asked for.
/// </summary>
internal sealed class PracticePantherService(Dictionary<string, string> Answers) : HttpMessageHandler
{
	public List<string> Downloads { get; } = [];

	protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		var Path = Request.RequestUri!.AbsolutePath["/api/v2/".Length..];
		if (Path.StartsWith("documents/"))
		{
			lock (Downloads)
				Downloads.Add(Path);
			return Answers.TryGetValue(Path, out var File)
				? new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(File) }
				: new HttpResponseMessage(HttpStatusCode.NotFound);
		}
		var Body = Path == "users/current-user"
			? """{"id":"u1","display_name":"Ann Lee","email":"ann@firm.example","is_active":true}"""
			: Answers.GetValueOrDefault(Path, "[]");
		return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body) };
	}

	/// <summary>
	/// A client of the service, signed in with a token.
	/// </summary>
	public ApiClient Connect() => new Client(this);

	private sealed class Client(PracticePantherService Service) : ApiClient(Shards.Default, new ApiClientToken { Access_Token = "token-1" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)));
}
