using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.Lawmatics;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Lawmatics;

/// <summary>
/// The Lawmatics extractor: an access token signs in to a local site that answers like the service
/// (its first page of each listing holds the records, later pages are empty), then the users, the
/// people, the matters and the document files, with each file's content, come into the store
/// through the engine's phases.
/// </summary>
public sealed class ExtractLawmaticsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public ExtractLawmaticsTests()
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
		Directory.Delete(Cache, true);
	}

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

	private const string User = """{"id":"1","type":"user","attributes":{"name":"Ann Lee","email":"ann@firm.test","role":null,"sign_in_count":1,"profile_pic_url":null}}""";

	/// <summary>
	/// A matter's links that the record requires, all empty.
	/// </summary>
	private static readonly string MatterLinks = string.Join(",", new[] { "addresses", "assigned_staff", "documents", "emails", "events", "file_requests", "invoices", "notes",
		"phone_numbers", "source", "campaign", "stage", "company", "practice_area", "lead_attorney", "originating_attorney", "owned_by", "created_by" }.Select(x => $"\"{x}\":null"));

	private static async Task AnswerAsync(HttpListenerContext Context)
	{
		var Url = Context.Request.Url!;
		var FirstPage = Context.Request.QueryString["page"] == "1";
		var Body = Url.AbsolutePath switch
		{
			"/users/whoami" => $$"""{"data":{{User}}}""",
			"/users" when FirstPage => $$"""{"data":[{{User}}]}""",
			"/people" when FirstPage => """{"data":[{"id":"5","type":"contact","attributes":{"first_name":"Cy","last_name":"Dow"}}]}""",
			"/matters" when FirstPage => $$"""
				{"data":[{"id":"9","type":"matter","attributes":{"case_title":"Lease","status":"open","sub_status":null,"case_blurb":null,"custom_field_values":null},
				  "relationships":{ {{MatterLinks}},"contact":{"data":{"id":"5","type":"contact"} } } }]}
				""",
			"/document_files" when FirstPage => """
				{"data":[{"id":"3","type":"document","attributes":{"name":"brief.pdf","size":9},
				  "relationships":{"documentable":{"data":{"id":"9","type":"matter"}}}}]}
				""",
			"/document_files/download/3" => "the brief",
			_ => """{"data":[]}""",
		};
		Context.Response.ContentType = "application/json";
		await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
		Context.Response.Close();
	}

	[Fact]
	public async Task Extract_UsersPeopleMattersAndDocuments()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Application = new Application { Name = "test", Shard = new Shard { Name = "local", Api = Host, Web = Host }, Key = "k", Secret = "s", RedirectUri = "" };
		var Client = await ApiClient.FromAccessTokenAsync(Application, new AuthorizationResponseJson { Access_Token = "t1" });
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent_Person>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("User", "1"), "ann@firm.test"), (User.Id, User.Final.Email));
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("Contact", "5"), "Cy", "Dow"), (Contact.Id, Contact.Final.FirstName, Contact.Final.LastName));

		// An open matter is active; its client is the contact it names.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("Matter", "9"), PacketStatus.Active, "Lease", Contact.Id), (Matter.Id, Matter.Final.Status, Matter.Final.ReferenceCode, Matter.Final.ClientContact.Id));

		// The file hangs under its matter; its one version holds the downloaded content.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("brief", "pdf", Matter.Id), (Document.Final.File.Name, Document.Final.File.Extension, Document.Final.Parent.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal((Document.Id, "the brief"), (Version.Final.DocumentFile.Id, File.ReadAllText(Version.Final.Content.FromPath)));
	}
}
