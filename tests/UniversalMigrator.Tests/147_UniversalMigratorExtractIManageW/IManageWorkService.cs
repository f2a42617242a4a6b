using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Tests.IManageWork;

/// <summary>
/// A local site that answers like the iManage Work service from the test's own answers: each answer
/// is keyed by method and path ("GET /WORKcustomers/1/libraries"), and a key may end in query texts
/// (joined by "&amp;") that the request's query must hold. Unknown requests get an empty data list. Every request is kept
/// with its body. The paths are built from the client's path tables, whose text is not in the
/// repository, so they read as the tables' member names.
/// </summary>
internal sealed class IManageWorkService : IDisposable
{
	private readonly HttpListener Listener = new();

	public string HostName { get; }

	public List<(string Key, Func<string> Body)> Answers { get; } = [];

	public ConcurrentQueue<(string Method, string Path, string Query, string Body)> Requests { get; } = new();

	public IManageWorkService()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public Shard Shard => new() { Name = "local", ApiHost = ShardHosts.Create("http", HostName) };

	/// <summary>
	/// A bearer token for the local site (the service's OAuth token form).
	/// </summary>
	public static OAuthApiClientToken Token { get; } = new() { AuthToken = "token", RefreshToken = "", Expires_At = DateTimeOffset.MaxValue };

	public IManageWorkService Answer(string Key, string Body)
	{
		Answers.Add((Key, () => Body));
		return this;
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
			catch (Exception)
			{
				return;
			}

			var Request = Context.Request;
			var Path = Uri.UnescapeDataString(Request.Url!.AbsolutePath);
			var Query = Uri.UnescapeDataString(Request.Url.Query.TrimStart('?'));
			var Sent = await new StreamReader(Request.InputStream).ReadToEndAsync();
			Requests.Enqueue((Request.HttpMethod, Path, Query, Sent));

			var Key = $"{Request.HttpMethod} {Path}";
			var Found = Answers.LastOrDefault(x => x.Key == Key || (x.Key.StartsWith(Key + "?") && x.Key[(Key.Length + 1)..].Split('&').All(Query.Split('&').Contains)));
			var Body = Found.Body?.Invoke() ?? """{"data":[]}""";
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	public void Dispose() => Listener.Close();
}
