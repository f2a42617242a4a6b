using System.Net;
using System.Net.Sockets;
using System.Text;
using UniversalMigrator.Connectivity.NordVpn;

namespace UniversalMigrator.Tests.Connectivity.NordVpn;

/// <summary>
/// The proxy rotator reads the server list from a local site that answers like the service (the
/// shard's hosts point at it) and hands out one proxy server after another.
/// </summary>
public sealed class NordWebProxyRotatorTests : IDisposable
{
	private readonly HttpListener Listener = new();
	private readonly string Host;

	public NordWebProxyRotatorTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		Host = $"http://localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"{Host}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose() => Listener.Close();

	/// <summary>
	/// The list's path is text that is not in this repository, so every request gets the list: the
	/// SSL proxy and a dedicated-IP technology, and four servers.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Body = """
				{"technologies":[{"id":1,"name":"Proxy SSL","identifier":"proxy_ssl"},{"id":2,"name":"Dedicated","identifier":"openvpn_dedicated_udp"}],
				 "servers":[
				  {"id":10,"name":"Busy","hostname":"busy.test","status":"online","load":60,"technologies":[{"id":1,"status":"online"}]},
				  {"id":11,"name":"Quiet","hostname":"quiet.test","status":"online","load":5,"technologies":[{"id":1,"status":"online"}]},
				  {"id":12,"name":"Dedicated","hostname":"dedicated.test","status":"online","load":1,"technologies":[{"id":1,"status":"online"},{"id":2,"status":"online"}]},
				  {"id":13,"name":"Down","hostname":"down.test","status":"offline","load":0,"technologies":[{"id":1,"status":"online"}]}]}
				""";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// Offline servers and those with a dedicated-IP technology never come; of the others the least
	/// loaded comes first, and a server handed out stays out while its turn lasts.
	/// </summary>
	[Fact]
	public async Task GetNextValue_GivesOnlineProxyServers_LeastLoadedFirst_EachOnce()
	{
		var Rotator = new NordWebProxyRotator
		{
			FilterOptions = new()
			{
				Shard = new Shard { Name = "local", ApiHost = Host, WebHost = Host, WebApiHost = Host },
				ValidateProxy = false,
				ValidateProxyCredentials = [],
			},
		};

		var First = await Rotator.GetNextValueAsync();
		var Second = await Rotator.GetNextValueAsync();

		Assert.Equal(("Quiet", new Uri("https://quiet.test:89")), (First!.Server.Name, First.ProxyUri));
		Assert.Equal(("Busy", new Uri("https://busy.test:89")), (Second!.Server.Name, Second.ProxyUri));
		Assert.Equal(new Uri("https://busy.test:89"), Second.Proxy.GetProxy(new Uri("https://example.test/")));
	}
}
