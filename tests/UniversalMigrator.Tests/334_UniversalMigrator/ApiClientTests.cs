/*
 * Tests the LegalServer client over real HTTP on the loopback address. Server finds a free port,
 * listens there, answers every request with one fixed JSON body and records each request's path
 * and Authorization header. The test signs in with a user name and password, then reads the
 * current user. It checks that the snake_case fields are read and that every request carried Basic
 * credentials.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LegalServer;

namespace UniversalMigrator.Tests.ConnectivityLegalServer;

public class ApiClientTests
{
	/// <summary>
	/// A local stand-in for the service: answers every request with the body and keeps each request.
	/// </summary>
	private sealed class Server : IDisposable
	{
		private readonly HttpListener Listener = new();
		private readonly string Body;

		public Server(string Body)
		{
			this.Body = Body;
			// Binding a TcpListener to port 0 makes the system pick a free port; the listener is
			// stopped right away so HttpListener can take that same port.
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			HostName = $"127.0.0.1:{((IPEndPoint)Port.LocalEndpoint).Port}";
			Port.Stop();
			Listener.Prefixes.Add($"http://{HostName}/");
			Listener.Start();
			// The answering loop runs in the background until Dispose closes the listener.
			_ = Task.Run(AnswerAsync);
		}

		public string HostName { get; }

		public List<(string Path, string? Authorization)> Received { get; } = [];

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				// Only the path and Authorization header are kept, which is all the test compares.
				Received.Add((Context.Request.Url!.AbsolutePath, Context.Request.Headers["Authorization"]));
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
				Context.Response.Close();
			}
		}

		public void Dispose() => Listener.Close();
	}

	[Fact]
	public async Task FromUserAsync_SignsInWithBasicCredentials_AndReadsTheSnakeCaseRecords()
	{
		using var Server = new Server("""{"page_number":1,"page_size":100,"total_records":1,"data":[{"id":7,"user_uuid":"u-7","first":"Ann","last":"Lee","email":"ann@firm.example"}]}""");
		var Shard = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", Server.HostName) };

		var Client = await ApiClient.FromUserAsync("ann", "secret", Shard);
		var User = await Client.User.GetCurrentUserAsync();

		Assert.Equal((7L, "u-7", "Ann", "Lee"), (User!.Id, User.Uuid, User.First, User.Last));
		// The expected header is "Basic " followed by the Base64 of "ann:secret", and every
		// received request, sign-in included, must have gone to /users with it.
		Assert.All(Server.Received, x => Assert.Equal(("/users", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ann:secret"))), x));
	}
}
