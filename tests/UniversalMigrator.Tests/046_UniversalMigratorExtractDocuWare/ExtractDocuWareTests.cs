using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.DocuWare.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.DocuWare;
using UniversalMigrator.Extract.DocuWare.Agents;
using UniversalMigrator.Storage;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;
using UniversalMigrator.Tests.Folder;
using DocuWareLocalizer = UniversalMigrator.Extract.DocuWare.Localizer;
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
	/// Answers like the platform on 127.0.0.1: sign-in discovery, one user in one group and one role,
	/// the cabinets (their list and details under the root, as the stand-in of the hidden paths gives
	/// them), a search dialog filing by client and year, and in the first cabinet one document with
	/// two versions.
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

		public List<(string Id, string Name)> Cabinets { get; init; } = [("FC1", "Contracts")];

		private static string Field(string Name, string Value, bool System = false) =>
			$$"""{"FieldName":"{{Name}}","ItemElementName":"String","Item":"{{Value}}","SystemField":{{(System ? "true" : "false")}}}""";

		private static string Document(long Id, string Version, string Comment) =>
			$$"""{"Id":{{Id}},"Title":"Lease","ContentType":"application/pdf","FileCabinetId":"FC1","VersionStatus":"Manual","Links":[{"Rel":"AllVersions","Href":"/DocuWare/Platform/FileCabinets/FC1/Documents/42/Versions"}],"Fields":[{{string.Join(",",
				Field("CLIENT", "Smith"), Field("YEAR", "2024"), Field("DWEXTENSION", ".pdf", true), Field("DWSTOREUSER", "ANN", true), Field("DWVERSION", Version, true), Field("DWVERSIONCOMMENT", Comment, true))}}]}""";

		private string? Answer(string Path, string Query) => (Path, Query) switch
		{
			("/DocuWare/Platform", _) => $$"""{"IdentityServiceUrl":"http://{{HostName}}/identity","RefreshTokenSupported":true}""",
			("/identity/.well-known/openid-configuration", _) => $$"""{"authorization_endpoint":"http://{{HostName}}/identity/connect/authorize","token_endpoint":"http://{{HostName}}/identity/connect/token","userinfo_endpoint":"http://{{HostName}}/identity/connect/userinfo"}""",
			("/identity/connect/userinfo", _) => """{"sub":"u1","name":"Ann Lee","host_id":"h1","org_guid":"o1","organization":"Firm","product_type":"Cloud","user_email":"ann@firm.example","username":"ANN"}""",
			("/DocuWare/Platform/Settings/Users", _) => """{"User":[{"Id":"u1","Name":"Ann Lee","FirstName":"Ann","LastName":"Lee","DbName":"ANN","Active":true,"Email":"ann@firm.example"}]}""",
			("/DocuWare/Platform/Settings/Groups", _) => """{"Item":[{"Id":"g1","Name":"Staff","Active":true}]}""",
			("/DocuWare/Platform/Settings/Roles", _) => """{"Item":[{"Id":"r1","Type":"Default","Name":"Admins","Active":true}]}""",
			("/DocuWare/Platform/Organization/UserGroups", "?UserId=u1") => """{"Item":[{"Id":"g1","Name":"Staff","Active":true}]}""",
			("/DocuWare/Platform/Organization/UserRoles", "?UserId=u1") => """{"Item":[{"Id":"r1","Name":"Admins","Type":"Default","Active":true}]}""",
			("/", _) => $$"""{"FileCabinet":[{{string.Join(",", Cabinets.Select(x => $$"""{"Id":"{{x.Id}}","Name":"{{x.Name}}","Usable":true}"""))}}]}""",
			("/FC1", _) => """{"Id":"FC1","Name":"Contracts","Usable":true,"Fields":[{"DbFieldName":"CLIENT","DisplayName":"Client","DwFieldType":"Text"},{"DbFieldName":"FIELD_1","DisplayName":"Core","DwFieldType":"Text"}]}""",
			("/FileCabinets/FC1/Dialogs", "?dialogType=Search") => """{"Dialog":[{"Id":"d1","Type":"Search","IsDefault":true,"FileCabinetId":"FC1"}]}""",
			("/FileCabinets/FC1/Dialogs/d1", _) => """{"Id":"d1","Type":"Search","IsDefault":true,"FileCabinetId":"FC1","Query":{"Fields":["CLIENT","YEAR"]},"Fields":[{"DbFieldName":"CLIENT","IsHierarchy":true},{"DbFieldName":"YEAR","IsHierarchy":true}]}""",
			("/FileCabinets/FC1/Documents", "?skip=0&take=100") => $$"""{"Items":[{{Document(42, "2.0", "Signed")}}]}""",
			("/FileCabinets/FC1/Documents", _) => """{"Items":[]}""",
			("/FileCabinets/FC1/Documents/42", "") => Document(42, "2.0", "Signed"),
			("/DocuWare/Platform/FileCabinets/FC1/Documents/42/Versions", _) => $$"""{"Items":[{{Document(42, "2.0", "Signed")}},{{Document(41, "1.0", "Draft")}}]}""",
			("/FileCabinets/FC1/Documents/42", "?content_disposition=Attachment") => "v2",
			("/FileCabinets/FC1/Documents/41", "?content_disposition=Attachment") => "v1",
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

	private async Task<DocuWareOptions> OptionsAsync(params Include_Drives[] Drives) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [await ConnectAsync()] },
		Include_Drives = new() { Enabled = true, Value = [.. Drives] },
		Include_User = new() { Include = true },
		Include_UserCategory = new() { Include = true },
		Include_UserCategoryParticipatingUser = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileCustomFieldDefinition = new() { Include = true },
		Include_DocumentFileCustomFieldValue = new() { Include = true },
		Include_DocumentFileVersion = new(new() { Include = true }, new() { Include = true }),
		Include_DocumentFileVersionNote = new() { Include = true },
		Include_DocumentFileVersionCustomFieldDefinition = new() { Include = true },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		Return_Drives = new() { Include = true },
	};

	/// <summary>
	/// The engine's phases: the connection, its user, then the given agents.
	/// </summary>
	private Task<List<object>> ExtractAsync(DocuWareOptions Options, RunLog Log, params IMigrationEngineAction[] Agents) => EngineRun.RunAsync(Options, new DocuWareLocalizer(), Store, Log,
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(Agents));

	[Fact]
	public async Task Extract_TheOrganization_MakesUsersCategoriesMattersAndDocuments()
	{
		var Log = new RunLog();

		await ExtractAsync(await OptionsAsync(new Include_Drives_ForOrganization()), Log,
			IMigrationEngineActions.InvokeAgent<DocumentFileAgent>(),
			IMigrationEngineActions.InvokeAgent<DocumentFileCustomFieldDefinitionAgent>(),
			IMigrationEngineActions.InvokeAgent<GroupAgent>(),
			IMigrationEngineActions.InvokeAgent<MatterAgent>(),
			IMigrationEngineActions.InvokeAgent<RoleAgent>(),
			IMigrationEngineActions.InvokeAgent<UserAgent>(),
			IMigrationEngineActions.InvokeAgent<UserGroupAgent>(),
			IMigrationEngineActions.InvokeAgent<UserRoleAgent>());

		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		using var Context = Store.Connect();
		Assert.Equal([("u1", "Ann Lee", "ANN", "ann@firm.example")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.UserName, x.Final.Email)));
		// A role is a category of its own kind beside the groups; the user sits in both.
		Assert.Equal([("g1", "Staff", "URM/UD-UserCategory"), ("r1", "Admins", "Role Group")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Kind)).Order());
		Assert.Equal([("g1", "u1"), ("r1", "u1")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("FC1", "Contracts"), (Matter.Id, Matter.Final.Subject));
		// The cabinet's one field that is not a core field is defined for documents and for versions.
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		Assert.Equal([("Client", MigrationDbContextTables.DocumentFilePacket, CustomFieldDefinitionPacketKind.TextLine), ("Client", MigrationDbContextTables.DocumentFileVersionPacket, CustomFieldDefinitionPacketKind.TextLine)],
			Definitions.Select(x => (x.Final.Subject, x.Final.Parent.Type, x.Final.Kind)).Order());

		// The document files under the cabinet, in the folders of the search dialog's tree fields,
		// stored by the user its store-user field names.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Lease", "pdf", "/Smith/2024/", "FC1", "u1"), (Document.Final.File.Name, Document.Final.File.Extension, Document.Final.Folder.RelativePath, Document.Final.Parent.Id, Document.Final.Created.By.Id));
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Id == Document.Id).ToList();
		Assert.Equal(["2024", "Smith"], Values.Select(x => x.Final.Value).Order());
		Assert.Contains(Values, x => x.Final.Value == "Smith" && x.Final.CustomFieldDefinition.Id == Definitions.Single(y => y.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket).Id);
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([(10L, "1.0", "v1"), (20L, "2.0", "v2")], Versions.Select(x => (x.Final.DisplayOrder.GetValueOrDefault(), x.Final.ReferenceCode, File.ReadAllText(x.Final.Content.FromPath))));
		Assert.All(Versions, x => Assert.Equal(Document.Id, x.Final.DocumentFile.Id));
		// Each version's comment is its note.
		Assert.Equal(["Draft", "Signed"], (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Parent.Id).Select(x => x.Final.Description.Text));
	}

	[Theory]
	[InlineData("organization", new[] { "Archive", "Contracts" })]
	[InlineData("fc2", new[] { "Archive" })]
	[InlineData("none", new string[0])]
	public async Task Extract_TakesTheCabinetsOfTheChosenDrives(string Scope, string[] Matters)
	{
		Server.Cabinets.Add(("FC2", "Archive"));
		Include_Drives[] Drives = Scope switch
		{
			"organization" => [new Include_Drives_ForOrganization()],
			"none" => [],
			// Drive ids match without regard to case.
			_ => [new Include_Drives_ById { DriveIds = [Scope] }],
		};

		await ExtractAsync(await OptionsAsync(Drives), new RunLog(), IMigrationEngineActions.InvokeAgent<MatterAgent>());

		using var Context = Store.Connect();
		Assert.Equal(Matters, await Context.DbSet<MatterPacket>().Select(x => x.Final.Subject).OrderBy(x => x).ToListAsync());
	}

	[Fact]
	public async Task ReturnDrives_ListsTheCabinets()
	{
		var Results = await ExtractAsync(await OptionsAsync(), new RunLog(), IMigrationEngineActions.InvokeAgent<Return_Drives_Agent>());

		var Drives = Assert.Single(Results.OfType<Return_Drives_Results>());
		Assert.Null(Drives.Error);
		Assert.Equal(["Contracts"], Drives.Success!.Value.Select(x => x.Name));
	}
}
