using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Pelvato.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.Pelvato;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Pelvato;

/// <summary>
/// The Pelvato extractor against a local site that answers the firm's staff list as the service
/// does: the signed-in user's person and a former member of staff become users, the former one
/// archived. The other lists go through paths and queries whose text is not in this repository.
/// </summary>
public sealed class ExtractPelvatoTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractPelvatoTests()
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

	private const string Staff = """
		{"firmName":"Firm","currentUsers":{"u1":{"userId":"u1","personId":"p1"}},
		 "people":{
		  "p1":{"id":"p1","name":"Ann Lee","firstName":"Ann","lastName":"Lee","initials":"AL","email":"ann@firm.test","phoneAreaCode":"02","phoneNumber":"5550","isFormerStaff":false},
		  "p2":{"id":"p2","name":"Bob Roe","firstName":"Bob","lastName":"Roe","initials":"BR","isFormerStaff":true}}}
		""";

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Body = Context.Request.Url!.AbsolutePath == "/UsersF1/all" ? Staff : "{}";
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_StaffAsUsers()
	{
		var Shard = new Shard { WebHost = ShardHosts.Create("http", HostName) };
		var Token = new ApiClientToken { AccessToken = "t1", UserId = "u1", FirmId = "F1", DeviceId = "", RefreshToken = "", Expires_At = null };
		var Client = await ApiClient.FromSessionTokenAsync(Shard, Token);
		Assert.NotNull(Client);
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_User = new() { Include = true },
		};

		using (var Setup = Store.Connect())
			await Setup.EnsureCreatedAsync();
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("p1", "AL", "Ann Lee", "02-5550", PacketStatus.Active), ("p2", "BR", "Bob Roe", "", PacketStatus.Archive)],
			Users.Select(x => (x.Id, x.ReferenceCode, x.FullName, x.Phone, x.Status)));
	}
}
