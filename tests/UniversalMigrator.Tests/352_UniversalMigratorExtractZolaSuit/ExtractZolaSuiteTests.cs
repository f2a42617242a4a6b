using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ZolaSuite.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using ZolaSuiteLocalizer = UniversalMigrator.Extract.ZolaSuite.Localizer;
using ZolaSuiteOptions = UniversalMigrator.Extract.ZolaSuite.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.ZolaSuite;

/// <summary>
/// The ZolaSuite extractor: a client for a shard whose host is a local site answering like the
/// service, and the firm's users come into the store. The client joins hosts with https, which the
/// local site does not speak, so its requests are handed on to the site over http; the service's
/// sign-in (a session cookie or a posted form) makes its own client, so the test hands the engine a
/// client of its own, as the desktop sign-in does.
/// </summary>
public sealed class ExtractZolaSuiteTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractZolaSuiteTests()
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

	private const string UserList = "/ct-admin/UserAdmin/HowCore.rsp.UserService/Users";
	private const string UserDetail = "/ct-admin/UserAdmin/HowCore.rsp.UserService/GetUser";

	private static string Summary(long Id, string Name) =>
		$$"""{"userId":{{Id}},"name":"{{Name}}","accountType":1,"invitationAccepted":true,"isFromImport":false,"isLocked":false,"isLoginDisabled":false,"permissionLevel":"Admin","registration":1,"timeZone":"UTC"}""";

	private static string Detail(string First, string Last, string Email, int Active) =>
		$$$"""{"systemUserInformation":{"firmId":1,"firmName":"Firm","userAccountTypeId":1,"userActiveStatusId":{{{Active}}},"userFirstName":" {{{First}}} ","userLastName":"{{{Last}}}","userEmailAddress":"{{{Email}}}"}}""";

	/// <summary>
	/// Answers the user list and each user's details (by the Id of the query).
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Url = Context.Request.Url!;
			var Body = (Url.AbsolutePath, Context.Request.QueryString["Id"]) switch
			{
				(UserList, _) => $$"""{"allUsers":[{{Summary(7, "Ann Lee")}},{{Summary(8, "Bob Ray")}}]}""",
				(UserDetail, "7") => Detail("Ann", "Lee", "ann@firm.example", 1),
				(UserDetail, "8") => Detail("Bob", "Ray", "bob@firm.example", 2),
				_ => "null",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// Hands the client's https requests on to the local site over http.
	/// </summary>
	private sealed class ToLocalSite() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	private ApiClient CreateApiClient(Shard Shard) => (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.NonPublic | BindingFlags.Instance, null,
		[HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new ToLocalSite())), Shard], null)!;

	[Fact]
	public async Task Extract_TheUsers_MakesAUserPerUser_WithTheirDetailsAndStatus()
	{
		var Client = CreateApiClient(new Shard { Name = "local", HostName = HostName });
		var Options = new ZolaSuiteOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_User = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new ZolaSuiteLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status));
		// First names are trimmed; the second user's status is inactive.
		Assert.Equal([
			("7", "Ann", "Lee", "ann@firm.example", PacketStatus.Active),
			("8", "Bob", "Ray", "bob@firm.example", PacketStatus.Inactive)], Users);
	}
}
