using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CosmoLex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using CosmoLexLocalizer = UniversalMigrator.Extract.CosmoLex.Localizer;
using CosmoLexOptions = UniversalMigrator.Extract.CosmoLex.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.CosmoLex;

/// <summary>
/// The CosmoLex extractor: a signed-in client of a shard whose host is a local site answering like
/// the service, its current user checked, and the firm's users come into the store. The paths of
/// the users' reads are texts not in this repository; each stands as its own name, and the local
/// site answers there. The client joins hosts with https, which the local site does not speak, so
/// its requests are handed on to the site over http.
/// </summary>
public sealed class ExtractCosmoLexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractCosmoLexTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	private const string Ann = """{"id":7,"userName":"ann","firstName":"Ann","lastName":"Lee","fullName":"Ann Lee","emailAddress":"ann@firm.example","active":true,"userGlobalId":"g7"}""";
	private const string Bob = """{"id":8,"userName":"bob","firstName":"Bob","lastName":"Ray","fullName":"Bob Ray","emailAddress":"bob@firm.example","active":false,"userGlobalId":"g8"}""";

	/// <summary>
	/// Answers the signed-in user, the first page of users (the range from item 0) and one user by
	/// id; every later page is empty.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var FirstPage = Context.Request.Headers["Range"]?.StartsWith("bookmark=0-0;") ?? false;
			var Body = Context.Request.Url!.AbsolutePath switch
			{
				"/SQ/AWSCIDENTITYHEADER" or "/SQ/7" => Ann,
				"/SQ" when FirstPage => $"[{Ann},{Bob}]",
				_ => "[]",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// A client as the sign-in makes it, whose requests go to the local site over http.
	/// </summary>
	private sealed class LocalApiClient(Shard Shard) : ApiClient(Shard,
		new HttpClient(new ToLocalSite()).SendUsingHttpClient(),
		HttpRequestMessageBuilders.Default,
		new ApiClientToken { AccessToken = "access", RefreshToken = "refresh" });

	private sealed class ToLocalSite() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	[Fact]
	public async Task Extract_TheUsers_AfterTheCurrentUserCheck_MakesAUserPerUser()
	{
		// The path texts follow the host directly, so the host setting ends with a slash.
		var Options = new CosmoLexOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new LocalApiClient(new Shard { Name = "local", HostName = $"{HostName}/" })] },
			Include_User = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new CosmoLexLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserUserAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.UserName, x.Final.Email, x.Final.Status));
		// The inactive user is archived.
		Assert.Equal([
			(Frame.PrefixId(nameof(UserJson), 7), "ann", "ann@firm.example", PacketStatus.Active),
			(Frame.PrefixId(nameof(UserJson), 8), "bob", "bob@firm.example", PacketStatus.Archived)], Users);
	}
}
