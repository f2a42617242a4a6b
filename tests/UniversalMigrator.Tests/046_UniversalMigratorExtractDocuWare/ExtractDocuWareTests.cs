using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Extract.DocuWare;
using UniversalMigrator.Extract.DocuWare.Agents;
using UniversalMigrator.Storage;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;
using UniversalMigrator.Tests.Folder;
using DocuWareOptions = UniversalMigrator.Extract.DocuWare.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.DocuWare;

/// <summary>
/// The document-management extractor: an organization served by a local stand-in of its web API
/// into the store, through the engine's own phases.
/// </summary>
public sealed class ExtractDocuWareTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-docuware-").FullName;
	private readonly Service Server = new();

	public void Dispose()
	{
		Server.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Answers like the platform on 127.0.0.1: sign-in discovery, two users in two groups and two
	/// roles, the cabinets (their list and details under the root, as the stand-in of the hidden
	/// paths gives them), in each a search dialog filing by client and year, and in each cabinet one
	/// document: the first with two versions, the second (no version status) with no client.
	/// </summary>
	private sealed class Service : IDisposable
	{
		private readonly HttpListener Listener = new();

		public Service()
		{
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			HostName = $"127.0.0.1:{((IPEndPoint)Port.LocalEndpoint).Port}";
			Port.Stop();
			Listener.Prefixes.Add($"http://{HostName}/");
			Listener.Start();
			_ = Task.Run(AnswerAsync);
		}

		public string HostName { get; }

		private static readonly List<(string Id, string Name)> Cabinets = [("FC1", "Contracts"), ("FC2", "Archive")];

		private static string Field(string Name, string Value, bool System = false) =>
			$$"""{"FieldName":"{{Name}}","ItemElementName":"String","Item":"{{Value}}","SystemField":{{(System ? "true" : "false")}}}""";

		private static string Document(string Cabinet, long Id, string Title, string Client, string Status, string? Version, string Comment) =>
			$$"""{"Id":{{Id}},"Title":"{{Title}}","ContentType":"application/pdf","FileCabinetId":"{{Cabinet}}"{{Status}},"Links":[{"Rel":"AllVersions","Href":"/DocuWare/Platform/FileCabinets/{{Cabinet}}/Documents/{{Id}}/Versions"}],"Fields":[{{string.Join(",", new[] {
				Field("CLIENT", Client), Field("YEAR", "2024"), Field("DWEXTENSION", ".pdf", true), Field("DWSTOREUSER", "ANN", true), Version is null ? null : Field("DWVERSION", Version, true), Field("DWVERSIONCOMMENT", Comment, true) }.OfType<string>())}}]}""";

		private static string Lease(long Id, string Version, string Comment) => Document("FC1", Id, "Lease", "Smith", ",\"VersionStatus\":\"Manual\"", Version, Comment);

		private static string Groups(string Ids) => $$"""{"Item":[{{string.Join(",", Ids.Select(x => $$"""{"Id":"g{{x}}","Name":"{{(x == '1' ? "Staff" : "Partners")}}","Active":true}"""))}}]}""";

		private static string Roles(string Ids) => $$"""{"Item":[{{string.Join(",", Ids.Select(x => $$"""{"Id":"r{{x}}","Type":"Default","Name":"{{(x == '1' ? "Admins" : "Readers")}}","Active":true}"""))}}]}""";

		private string? Answer(string Path, string Query) => (Path, Query) switch
		{
			("/DocuWare/Platform", _) => $$"""{"IdentityServiceUrl":"http://{{HostName}}/identity","RefreshTokenSupported":true}""",
			("/identity/.well-known/openid-configuration", _) => $$"""{"authorization_endpoint":"http://{{HostName}}/identity/connect/authorize","token_endpoint":"http://{{HostName}}/identity/connect/token","userinfo_endpoint":"http://{{HostName}}/identity/connect/userinfo"}""",
			("/identity/connect/userinfo", _) => """{"sub":"u1","name":"Ann Lee","host_id":"h1","org_guid":"o1","organization":"Firm","product_type":"Cloud","user_email":"ann@firm.example","username":"ANN"}""",
			("/DocuWare/Platform/Settings/Users", _) => """{"User":[{"Id":"u1","Name":"Ann Lee","FirstName":"Ann","LastName":"Lee","DbName":"ANN","Active":true,"Email":"ann@firm.example"},{"Id":"u2","Name":"Bob Ray","FirstName":"Bob","LastName":"Ray","DbName":"BOB","Active":true,"Email":"bob@firm.example"}]}""",
			("/DocuWare/Platform/Settings/Groups", _) => Groups("12"),
			("/DocuWare/Platform/Settings/Roles", _) => Roles("12"),
			("/DocuWare/Platform/Organization/UserGroups", "?UserId=u1") => Groups("1"),
			("/DocuWare/Platform/Organization/UserGroups", "?UserId=u2") => Groups("12"),
			("/DocuWare/Platform/Organization/UserRoles", "?UserId=u1") => Roles("1"),
			("/DocuWare/Platform/Organization/UserRoles", "?UserId=u2") => Roles("2"),
			("/", _) => $$"""{"FileCabinet":[{{string.Join(",", Cabinets.Select(x => $$"""{"Id":"{{x.Id}}","Name":"{{x.Name}}","Usable":true}"""))}}]}""",
			("/FC1" or "/FC2", _) => $$"""{"Id":"{{Path[1..]}}","Name":"{{Cabinets.First(x => x.Id == Path[1..]).Name}}","Usable":true,"Fields":[{"DbFieldName":"CLIENT","DisplayName":"Client","DwFieldType":"Text"},{"DbFieldName":"YEAR","DisplayName":"Year","DwFieldType":"Numeric"},{"DbFieldName":"FIELD_1","DisplayName":"Core","DwFieldType":"Text"}]}""",
			(_, "?dialogType=Search") => $$"""{"Dialog":[{"Id":"d-{{Path.Split('/')[2]}}","Type":"Search","IsDefault":true,"FileCabinetId":"{{Path.Split('/')[2]}}"}]}""",
			(_, _) when Path.Contains("/Dialogs/d-") => $$"""{"Id":"d-{{Path.Split('/')[2]}}","Type":"Search","IsDefault":true,"FileCabinetId":"{{Path.Split('/')[2]}}","Query":{"Fields":["CLIENT","YEAR"]},"Fields":[{"DbFieldName":"CLIENT","IsHierarchy":true},{"DbFieldName":"YEAR","IsHierarchy":true}]}""",
			("/FileCabinets/FC1/Documents", "?skip=0&take=100") => $$"""{"Items":[{{Lease(42, "2.0", "Signed")}}]}""",
			("/FileCabinets/FC2/Documents", "?skip=0&take=100") => $$"""{"Items":[{{Document("FC2", 43, "Memo", "", "", null, "")}}]}""",
			("/FileCabinets/FC1/Documents" or "/FileCabinets/FC2/Documents", _) => """{"Items":[]}""",
			("/FileCabinets/FC1/Documents/42", "") => Lease(42, "2.0", "Signed"),
			("/DocuWare/Platform/FileCabinets/FC1/Documents/42/Versions", _) => $$"""{"Items":[{{Lease(42, "2.0", "Signed")}},{{Lease(41, "1.0", "Draft")}}]}""",
			(_, "?content_disposition=Attachment") => $"v{Path.Split('/')[^1]}",
			_ => null,
		};

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				_ = Task.Run(() => RespondAsync(Context));
			}
		}

		/// <summary>
		/// Each request on its own, so one the client gave up on (the pages read ahead past the last
		/// one are cancelled) does not stop the others.
		/// </summary>
		private async Task RespondAsync(HttpListenerContext Context)
		{
			try
			{
				var Body = Answer(Context.Request.Url!.AbsolutePath, Context.Request.Url.Query);
				Context.Response.StatusCode = Body is null ? 404 : 200;
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body ?? "null"));
				Context.Response.Close();
			}
			catch (Exception Error) when (Error is HttpListenerException or IOException or ObjectDisposedException)
			{
			}
		}

		public void Dispose() => Listener.Close();
	}

	private async Task<ApiClient> ConnectAsync()
	{
		var Auth = await AuthenticationEndpoint.FromShardAsync(new Shard { Name = "local", WebHost = ShardHosts.Create("http", Server.HostName) });
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
		var App = new ApiClientApplication { Name = "Test", Key = "key", Secret = "secret", RedirectUri = "http://127.0.0.1/" };
		return ApiClient.FromApiClientToken(Auth, ApiClientTokens.Create(new AuthResponseJson { Access_Token = "token-1" }), App, Sender, Sender, Sender, false, false)!;
	}

	private async Task<DocuWareOptions> OptionsAsync(params Include_Drives[] Drives) => EngineRun.EveryInclude(new DocuWareOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [await ConnectAsync()] },
		Include_Drives = new() { Enabled = true, Value = [.. Drives] },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		Return_Drives = new() { Include = true },
	});

	[Fact]
	public async Task Extract_Everything()
	{
		var Results = await EngineRun.RunAsync(await OptionsAsync(new Include_Drives_ForOrganization()), Store, new RunLog());

		Assert.Equal(["Contracts", "Archive"], Assert.Single(Results.OfType<Return_Drives_Results>()).Success!.Value.Select(x => x.Name));
		using var Context = Store.Connect();
		Assert.Equal([("u1", "Ann Lee", "ANN", "ann@firm.example"), ("u2", "Bob Ray", "BOB", "bob@firm.example")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.UserName, x.Final.Email)).Order());
		// A role is a category of its own kind beside the groups; the users sit in both.
		Assert.Equal([("g1", "Staff", "URM/UD-UserCategory"), ("g2", "Partners", "URM/UD-UserCategory"), ("r1", "Admins", "Role Group"), ("r2", "Readers", "Role Group")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Kind)).Order());
		Assert.Equal([("g1", "u1"), ("g1", "u2"), ("g2", "u2"), ("r1", "u1"), ("r2", "u2")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("FC1", "Contracts"), ("FC2", "Archive")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).OrderBy(x => x.Id));
		// The cabinets' fields that are not core fields are defined for documents and for versions.
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		Assert.Equal(new[] { MigrationDbContextTables.DocumentFilePacket, MigrationDbContextTables.DocumentFileVersionPacket }.SelectMany(x => new[] { ("Client", x, CustomFieldDefinitionPacketKind.TextLine), ("Year", x, CustomFieldDefinitionPacketKind.Number) }).SelectMany(x => new[] { x, x }).Order(),
			Definitions.Select(x => (x.Final.Subject, x.Final.Parent.Type, x.Final.Kind)).Order());

		// The document files under their cabinets, in the folders of the search dialog's tree
		// fields (the levels stop at the first blank one), stored by the user its store-user field
		// names.
		var Documents = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Final.Parent.Id).ToList();
		Assert.Equal([("Lease", "pdf", "/Smith/2024/", "FC1", "u1"), ("Memo", "pdf", "/", "FC2", "u1")], Documents.Select(x => (x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.Created.By.Id)));
		// Each document's values name the definitions of its cabinet's fields; a blank value makes
		// none.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket).ToList();
		Assert.Equal([(Documents[0].Id, "2024", "Year"), (Documents[0].Id, "Smith", "Client"), (Documents[1].Id, "2024", "Year")],
			Values.Select(x => (x.Final.Parent.Id, x.Final.Value, Definitions.Single(y => y.Id == x.Final.CustomFieldDefinition.Id).Final.Subject)).Order());
		// The versions with their downloaded content; a document without a version status is its
		// own one version, and one without a version field is version 1.0.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.Content.FromPath).ToList();
		Assert.Equal([(Documents[0].Id, 10L, "1.0", "v41"), (Documents[0].Id, 20L, "2.0", "v42"), (Documents[1].Id, 10L, "1.0", "v43")],
			Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder.GetValueOrDefault(), x.Final.ReferenceCode, File.ReadAllText(x.Final.Content.FromPath))).Order());
		// Each version has its own values (the second document's blank client makes none).
		Assert.Equal(5, await Context.DbSet<CustomFieldValuePacket>().CountAsync(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFileVersionPacket));
		// Each version's comment is its note; a blank comment makes none.
		Assert.Equal(["Draft", "Signed"], (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Parent.Id).Select(x => x.Final.Description.Text));
	}

	[Theory]
	[InlineData("fc2", new[] { "Archive" })]
	[InlineData("none", new string[0])]
	public async Task Extract_TakesTheCabinetsOfTheChosenDrives(string Scope, string[] Matters)
	{
		// Drive ids match without regard to case.
		Include_Drives[] Drives = Scope == "none" ? [] : [new Include_Drives_ById { DriveIds = [Scope] }];

		await EngineRun.RunAsync(await OptionsAsync(Drives), Store, new RunLog());

		using var Context = Store.Connect();
		Assert.Equal(Matters, await Context.DbSet<MatterPacket>().Select(x => x.Final.Subject).OrderBy(x => x).ToListAsync());
	}
}
