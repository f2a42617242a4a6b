using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LegalServer.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using ApiClientInfoAgent = UniversalMigrator.Common.LegalServer.Agents.ApiClientInfoAgent;
using LegalServerLocalizer = UniversalMigrator.Extract.LegalServer.Localizer;
using LegalServerOptions = UniversalMigrator.Extract.LegalServer.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.LegalServer;

/// <summary>
/// The LegalServer extractor: a user account signs in to a local site that answers like the
/// service, and the site's users come into the store.
/// </summary>
public sealed class ExtractLegalServerTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	private const string Users = """{"page_number":1,"page_size":100,"total_records":2,"data":[{"id":7,"user_uuid":"u-7","first":"Ann","last":"Lee","email":"ann@firm.example","login":"ann","active":true},{"id":8,"user_uuid":"u-8","first":"Bob","middle":"J","last":"Ray","login":"bob","active":false}]}""";

	public ExtractLegalServerTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"127.0.0.1:{((IPEndPoint)Port.LocalEndpoint).Port}";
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

	/// <summary>
	/// Answers the first page of the user listing with two users, any other page or listing with an
	/// empty page (the page number is the query's first value).
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Page = Context.Request.Url!.Query.TrimStart('?').Split('&')[0].Split('=').Last();
			var Body = Context.Request.Url.AbsolutePath == "/users" && Page == "1" ? Users : """{"page_number":2,"page_size":100,"total_records":2,"data":[]}""";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_TheUsers_MakesAUserPerAccount_ActiveOrDeleted()
	{
		var Options = new LegalServerOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", HostName) } },
			Authorization_Users = new() { Enabled = true, Value = [new() { UserName = "ann", Password = "secret" }] },
			Include_User = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new LegalServerLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<UserAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent>()));

		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Final.UserName).Select(x => (x.Id, x.Final.FirstName, x.Final.MiddleName, x.Final.LastName, x.Final.UserName, x.Final.Status));
		Assert.Equal([(Frame.PrefixId(MigrationDbContextTables.UserPacket, "u-7"), "Ann", "", "Lee", "ann", PacketStatus.Active), (Frame.PrefixId(MigrationDbContextTables.UserPacket, "u-8"), "Bob", "J", "Ray", "bob", PacketStatus.Deleted)], Users);
	}
}
