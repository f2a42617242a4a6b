using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.SimpleLaw;

namespace UniversalMigrator.Tests.Inject.SimpleLaw;

/// <summary>
/// The SimpleLaw loader against a local site that answers like the service: an access token signs
/// in, and a store's contact is created with its names, legacy id and status, then given its
/// stable user id by an update of the record the service made.
/// </summary>
public sealed class InjectSimpleLawTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly List<(string Method, string Path, JsonNode? Body)> Requests = [];

	public InjectSimpleLawTests()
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

	/// <summary>
	/// Answers the current user (the users' path, as the service's path table names it), a created
	/// contact with a new id and an updated contact with its own id; every request is kept.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Request = Context.Request;
			var Text = await new StreamReader(Request.InputStream).ReadToEndAsync();
			var Body = Text.Length == 0 ? null : JsonNode.Parse(Text);
			lock (Requests)
				Requests.Add((Request.HttpMethod, Request.Url!.AbsolutePath, Body));
			var Answer = (Request.HttpMethod, Request.Url!.AbsolutePath) switch
			{
				("POST", "/api/v1/Endpoint6/GetCurrentUserFragment") => """{"Id":"u1","FirstName":"Ann","LastName":"Lee","TimeZone":"UTC","Email":"ann@firm.test","Mobile":"","UserId":"alee"}""",
				("POST", "/api/v1/contacts/Create") => """{"Data":{"Id":"k-1"}}""",
				("PATCH", "/api/v1/contacts/k-1") => """{"Data":{"Id":"k-1"}}""",
				_ => """{"Error":{"Type":"NotFound","Message":"No such path"}}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Answer));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Inject_AContact_CreatesItAndSetsItsUserId()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.Add(new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create());
			await Context.SaveChangesAsync();
		}
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", HostName = $"http://{HostName}", AuthenticationHostName = $"http://{HostName}" } },
			Authorization_AccessTokens = new() { Enabled = true, Value = ["token"] },
			Data_Insert = new() { Enabled = true },
			Include_Contact = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.AccessTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<UniversalMigrator.Common.SimpleLaw.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		var Writes = Requests.Where(x => x.Path.Contains("/contacts")).ToList();
		Assert.Equal([("POST", "/api/v1/contacts/Create"), ("PATCH", "/api/v1/contacts/k-1")], Writes.Select(x => (x.Method, x.Path)));
		// The body stands under Content; the status is written by name even though the request sets it.
		var Created = Writes[0].Body!["Content"]!;
		Assert.Equal(("Ann", "Lee", "Ann Lee", "Individual", "c1", "active"),
			((string?)Created["FirstName"], (string?)Created["LastName"], (string?)Created["Name"], (string?)Created["Type"], (string?)Created["LegacyId"], (string?)Created["Status"]));
		Assert.Equal("Ann.Lee.c1", (string?)Writes[1].Body!["Content"]!["UserId"]);

		using var Context2 = Store.Connect();
		Assert.Equal("k-1", (await Context2.DbSet<ContactPacket>().SingleAsync()).Result.Id);
	}
}
