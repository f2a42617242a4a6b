using System.Net;
using System.Net.Sockets;
using System.Text;
using Box.Sdk.Gen;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Tests.Box;

/// <summary>
/// Answers like Box's API on 127.0.0.1: each GET by its path (a version download by its version too),
/// later pages empty, and every other call through <see cref="Answer"/>; it keeps every call made.
/// </summary>
internal sealed class BoxService : IDisposable
{
	private readonly HttpListener Listener = new();

	private readonly string Url;

	public Dictionary<string, string> Answers { get; } = [];

	public Func<string, string, string?> Answer { get; set; } = (Call, Body) => null;

	public List<(string Call, string Body)> Calls { get; } = [];

	public BoxService()
	{
		var Free = new TcpListener(IPAddress.Loopback, 0);
		Free.Start();
		var Port = ((IPEndPoint)Free.LocalEndpoint).Port;
		Free.Stop();

		Url = $"http://127.0.0.1:{Port}";
		Listener.Prefixes.Add(Url + "/");
		Listener.Start();
		_ = Task.Run(ServeAsync);
	}

	/// <summary>
	/// A client signed in with an access token, sending to this service.
	/// </summary>
	public ApiClient Client() => new(Shards.Production, new BoxOAuth(new OAuthConfig("key", "secret", new InMemoryTokenStorage(new() { AccessTokenField = "token-1" }))), new NetworkSession(new BaseUrls(Url, Url)));

	private async Task ServeAsync()
	{
		while (Listener.IsListening)
		{
			HttpListenerContext Context;
			try
			{
				Context = await Listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}

			using var Reader = new StreamReader(Context.Request.InputStream, Encoding.UTF8);
			var Body = await Reader.ReadToEndAsync();
			var Query = Context.Request.QueryString;
			var Call = $"{Context.Request.HttpMethod} {Context.Request.Url!.AbsolutePath}" + (Query["version"] is { } Version ? $"?version={Version}" : "");
			lock (Calls)
				Calls.Add((Call, Body));

			var Text = Call.StartsWith("GET ") && (Query["offset"] is { } Offset && Offset != "0" || Query["marker"] is { Length: > 0 })
				? """{"entries":[]}"""
				: Answers.GetValueOrDefault(Call) ?? Answer(Call, Body);

			Context.Response.StatusCode = Text is null ? 404 : 200;
			var Bytes = Encoding.UTF8.GetBytes(Text ?? """{"type":"error","status":404,"code":"not_found"}""");
			await Context.Response.OutputStream.WriteAsync(Bytes);
			Context.Response.Close();
		}
	}

	public void Dispose() => Listener.Close();
}
