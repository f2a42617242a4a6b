using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Inject.Lawmatics;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.Lawmatics;

/// <summary>
/// The Lawmatics loader against a local site that answers like the service: a store's person and
/// the matter whose client it is become a contact and a matter, and the matter names the contact
/// by the id the service gave it.
/// </summary>
public sealed class InjectLawmaticsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly List<(string Path, JsonNode Body)> Posted = [];

	public InjectLawmaticsTests()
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

	private const string User = """{"id":"1","type":"user","attributes":{"name":"Ann Lee","email":"ann@firm.test","role":null,"sign_in_count":1,"profile_pic_url":null}}""";

	/// <summary>
	/// A matter's links and attributes that the record requires, all empty.
	/// </summary>
	private static readonly string MatterLinks = string.Join(",", new[] { "addresses", "assigned_staff", "documents", "emails", "events", "file_requests", "invoices", "notes",
		"phone_numbers", "source", "campaign", "stage", "company", "practice_area", "contact", "lead_attorney", "originating_attorney", "owned_by", "created_by" }.Select(x => $"\"{x}\":null"));

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			// The page walker drops the requests of pages past the end, so an answer may find its
			// client gone; each request is answered on its own.
			_ = Task.Run(() => AnswerAsync(Context).ContinueWith(x => x.Exception));
		}
	}

	/// <summary>
	/// Answers who the user is and the user list; keeps each posted record and answers it with the
	/// id it gets; every other listing is empty.
	/// </summary>
	private async Task AnswerAsync(HttpListenerContext Context)
	{
		var Path = Context.Request.Url!.AbsolutePath;
		string Body;
		if (Context.Request.HttpMethod == "POST")
		{
			var Posting = JsonNode.Parse(await new StreamReader(Context.Request.InputStream).ReadToEndAsync())!;
			lock (Posted)
				Posted.Add((Path, Posting));
			Body = Path switch
			{
				"/people" => """{"data":{"id":"5","type":"contact","attributes":{"first_name":"Ann","last_name":"Lee"}}}""",
				_ => $$"""{"data":{"id":"9","type":"matter","attributes":{"case_title":"Lease","status":"open","sub_status":null,"case_blurb":null,"custom_field_values":null},"relationships":{ {{MatterLinks}} } } }""",
			};
		}
		else
		{
			Body = Path switch
			{
				"/users/whoami" => $$"""{"data":{{User}}}""",
				"/users" when Context.Request.QueryString["page"] == "1" => $$"""{"data":[{{User}}]}""",
				_ => """{"data":[]}""",
			};
		}
		Context.Response.ContentType = "application/json";
		await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
		Context.Response.Close();
	}

	[Fact]
	public async Task Inject_APersonAndTheirMatter()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Subject = "Lease", ClientContact = { Id = "c1" } } }.Create());
			await Context.SaveChangesAsync();
		}
		var Host = ShardHosts.Create("http", HostName);
		var Application = new Application { Name = "test", Shard = new Shard { Name = "local", Api = Host, Web = Host }, Key = "k", Secret = "s", RedirectUri = "" };
		var Client = await ApiClient.FromAccessTokenAsync(Application, new AuthorizationResponseJson { Access_Token = "t1" });
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Data_Insert = new() { Enabled = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		Assert.Equal(["/people", "/matters"], Posted.Select(x => x.Path));
		Assert.Equal(("Ann", "Lee"), ((string?)Posted[0].Body["first_name"], (string?)Posted[0].Body["last_name"]));
		// The matter names its client by the id the service gave the person.
		Assert.Equal(("Lease", "5"), ((string?)Posted[1].Body["case_title"], (string?)Posted[1].Body["contact_id"]));

		using var Context2 = Store.Connect();
		var Contact = await Context2.DbSet<ContactPacket>().SingleAsync();
		Assert.Equal(("5", JsonType.Contact), (Module.Agents.PolymorphicResult.Parse(Contact.Result.Id).Item_Id, Module.Agents.PolymorphicResult.Parse(Contact.Result.Id).Item_Type));
		Assert.Equal("9", (await Context2.DbSet<MatterPacket>().SingleAsync()).Result.Id);
	}
}
