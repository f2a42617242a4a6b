using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.LexWorkplace.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Requests;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.LexWorkplace;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.LexWorkplace;

/// <summary>
/// The LexWorkplace extractor against a local site that answers like the service: the signed-in
/// user, one contact and two matters, one open and one closed and deleted. The matter list's path
/// is not in this repository: the site answers it under the table's own name, where a real run stops.
/// </summary>
public sealed class ExtractLexWorkplaceTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractLexWorkplaceTests()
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
			var Body = Context.Request.Url!.AbsolutePath.Trim('/') switch
			{
				"me" => """{"mysql":{"user":[{"id":3,"type":"user","displayName":"Ann Lee"}]}}""",
				"v3/contact" => """{"mysql":[{"clientId":11,"clientName":"Bob Roe","clientStatus":"Active","isDeleted":0}]}""",
				ApiPaths.MatterListPath => """{"mysql":[{"id":21,"name":"Lease","isDeleted":0,"dateOpened":"2024-01-02T00:00:00Z"},{"id":22,"name":"Sale","isDeleted":1,"dateOpened":"2023-01-02T00:00:00Z","dateClosed":"2023-05-06T00:00:00Z"}]}""",
				_ => """{"mysql":[]}""",
			};
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_ContactsAndMattersWithTheirStatus()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Shard = new Shard { Name = "local", WebHost = Host, ApiHost = Host, Cognito_ClientId = "", Cognito_Region = "", Cognito_UserPoolId = "" };
		var Client = await ApiClient.FromAccessTokenAsync(Shard, "t1");
		Assert.NotNull(Client);
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		using (var Setup = Store.Connect())
			await Setup.EnsureCreatedAsync();
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Contact = await Context.DbSet<ContactPacket>().SingleAsync();
		Assert.Equal(("Bob", "Roe", "11"), (Contact.Original.FirstName, Contact.Original.LastName, Contact.Original.ReferenceCode));
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Original.ReferenceCode).Select(x => x.Original).ToList();
		Assert.Equal(["Lease", "Sale"], Matters.Select(x => x.Subject));
		// An open matter stays active; a deleted one is deleted though it was closed too.
		Assert.Equal([PacketStatus.Active, PacketStatus.Deleted], Matters.Select(x => x.Status));
		Assert.Equal(new DateTimeOffset(2023, 5, 6, 0, 0, 0, TimeSpan.Zero), Matters[1].Date_Closed);
	}
}
