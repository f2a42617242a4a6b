using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Tallerel.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using TallerelLocalizer = UniversalMigrator.Extract.Tallerel.Localizer;
using TallerelOptions = UniversalMigrator.Extract.Tallerel.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Tallerel;

/// <summary>
/// The Tallerel extractor against a local site that answers like the service: the signed-in
/// client's user is found, then the users, the organizations' members and the time entries of a
/// project come into the store. The projects are listed through a report whose path is a text that
/// is not in this repository, so the test puts the project in place of that query.
/// </summary>
public sealed class ExtractTallerelTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractTallerelTests()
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

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Url = Context.Request.Url!;
			var Body = Url.AbsolutePath switch
			{
				"/fv-app/" => """<script>var app = {"CurrentUserId": 7, "Theme": 1};</script>""",
				"/fv-client-service/user/getCoAUsers" => """{"Data":[{"Id":7,"UserName":"ann","FirstName":"Ann","LastName":"Lee","FullName":"Ann Lee","Email":"ann@firm.example","IsActive":true,"CreatedAt":"2024-01-02T00:00:00"}]}""",
				"/fv-app/v2/orgs/list" => """{"Data":[{"Id":1,"Name":"Firm","Members":[{"MemberId":3,"User":{"Id":7,"FullName":"Ann Lee","IsActive":true}},{"MemberId":4,"User":{"Id":8,"UserName":"bob","FullName":"Bob Roe","IsActive":false}}]}]}""",
				"/v3/action/time/listv2" when Url.Query == "?ProjectId=10" => """{"Data":{"Time":[{"Id":30,"ProjectId":10,"Description":"Call","IsBillable":true,"User":{"Id":7},"Date":"2024-03-01T00:00:00","CreateDate":"2024-03-01T10:00:00","Hours":1.5,"Rate":200}]}}""",
				_ => """{"Data":null}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The project that the report would list.
	/// </summary>
	private sealed class Projects : ProjectIdApiQuery
	{
		protected override async IAsyncEnumerable<ProjectReportItemJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		{
			yield return new ProjectReportItemJson { Id = 10, OrgId = 1, Name = "Dow" };
		}
	}

	[Fact]
	public async Task Extract_UsersMembersAndTimeEntries_FromTheSignedInClient()
	{
		var Client = ApiClient.FromSessionToken(new HttpClient(new PlainHttp()).SendUsingHttpClient(), new Shard { HostName = HostName }, new ApiClientToken { Cookies = [] }, false)!;
		var Options = new TallerelOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_User = new() { Include = true },
			Include_TimeActivity = new(Unbilled: new() { Include = true }),
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new TallerelLocalizer(), Store, Log, x => x.RegisterType<Projects>().As<ProjectIdApiQuery>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<UserAgent_Users>(),
				IMigrationEngineActions.InvokeAgent<UserAgent_Organizations>(),
				IMigrationEngineActions.InvokeAgent<ActivityTimeEntryAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Status));
		// The listed user comes from the users list; the member missing from it comes from its organization.
		Assert.Equal([("7", "Ann Lee", PacketStatus.Approved), ("8", "Bob Roe", PacketStatus.Missing)], Users);
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("30", "10", "7", TimeSpan.FromHours(1.5), 200m), (Time.Id, Time.Final.Parent.Id, Time.Final.User.Id, Time.Final.Duration, Time.Final.HourlyRate));
	}
}

/// <summary>
/// The clients that address their shard over https only: this handler sends the same requests to a
/// test's local site over plain http.
/// </summary>
internal sealed class PlainHttp() : DelegatingHandler(new SocketsHttpHandler())
{
	protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
		return base.SendAsync(Request, Token);
	}
}
