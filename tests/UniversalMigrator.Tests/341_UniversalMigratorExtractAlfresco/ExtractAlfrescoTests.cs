using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using AlfrescoOptions = UniversalMigrator.Extract.Alfresco.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Alfresco;

/// <summary>
/// The repository extractor with every include on, signing in with a user name and password against
/// a local listener that answers the repository's REST routes from the test's data: people, groups
/// and their members, sites with their people and containers, tags, the content dictionary's types
/// and aspects, the person search that maps home folders to people, and the document tree (folders
/// with their owners and paths, files, their versions and downloaded content, comments and tags).
/// </summary>
public sealed class ExtractAlfrescoTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("alfresco-cache-").FullName;
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly System.Collections.Concurrent.ConcurrentBag<string> Unknown = [];
	// A route that the service refuses (status 403) in place of its answer.
	private string? Failing;

	public ExtractAlfrescoTests()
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

	private const string Admin = """{"id":"admin","displayName":"Administrator","firstName":"Admin","enabled":true,"capabilities":{"isAdmin":true}}""";

	private const string Smith = """{"id":"jsmith","displayName":"John Smith","firstName":"John","lastName":"Smith","enabled":true,"email":"john@smith.test","mobile":"555-0100","jobTitle":"Partner","company":{"organization":"Smith Law"}}""";

	// Mary gives no email or phone: she makes no address rows.
	private const string Doe = """{"id":"mdoe","displayName":"Mary Doe","firstName":"Mary","lastName":"Doe","enabled":false}""";

	private static string List(params string[] Entries) =>
		"{\"list\":{\"pagination\":{\"count\":" + Entries.Length + "},\"entries\":[" + string.Join(",", Entries.Select(x => "{\"entry\":" + x + "}")) + "]}}";

	private static string Node(string Id, string Name, bool Folder, string Properties = "{}") =>
		$$"""{"id":"{{Id}}","name":"{{Name}}","isFolder":{{(Folder ? "true" : "false")}},"isFile":{{(Folder ? "false" : "true")}},"properties":{{Properties}}}""";

	private static string Answer(string Path, string Query, string Body)
	{
		// Later pages are empty.
		if (System.Web.HttpUtility.ParseQueryString(Query)["skipCount"] is { } Skip && Skip != "0" || Body.Contains("\"Page_Skip\":\"0\"") == false && Body.Length > 0)
			return List();
		return Path switch
		{
			"/people/-me-" => "{\"entry\":" + Admin + "}",
			"/people" => List(Admin, Smith, Doe),
			// The partners group has no name: it takes the fallback subject.
			"/groups" => List("""{"id":"GROUP_Lawyers","displayName":"Lawyers"}""", """{"id":"GROUP_Partners"}"""),
			"/groups/GROUP_Lawyers/members" => List("""{"id":"jsmith","memberType":"PERSON"}""", """{"id":"GROUP_Partners","memberType":"GROUP"}"""),
			"/groups/GROUP_Partners/members" => List("""{"id":"mdoe","memberType":"PERSON"}"""),
			"/sites" => List("""{"id":"smith-estate","title":"Smith Estate"}""", """{"id":"doe-trust","title":"Doe Trust"}"""),
			"/sites/smith-estate/people" => List("""{"id":"jsmith","role":"SiteManager"}"""),
			"/sites/doe-trust/people" => List("""{"id":"mdoe","role":"SiteConsumer"}""", """{"id":"jsmith","role":"SiteCollaborator"}"""),
			"/sites/smith-estate/containers" => List("""{"id":"lib1","folderId":"documentLibrary"}"""),
			"/sites/doe-trust/containers" => List(),
			"/tags" => List("""{"id":"t1","tag":"urgent"}""", """{"id":"t2","tag":"closed"}"""),
			// The person search gives each person's home folder.
			"/search" => List(Node("p1", "jsmith", false, """{"CM:HomeFolder":"home1","CM:UserName":"jsmith"}"""), Node("p2", "mdoe", false, """{"CM:HomeFolder":"home2","CM:UserName":"mdoe"}""")),
			"/resources/content-management/dictionary/versions/1/types" => List("""{"id":"cm:content","title":"Content","properties":[{"id":"cm:title","title":"Title","dataType":"d:text"},{"id":"cm:size","title":"Size","dataType":"d:long","isMultiValued":true}]}"""),
			"/resources/content-management/dictionary/versions/1/aspects" => List("""{"id":"cm:titled","title":"Titled","properties":[{"id":"cm:description","title":"Description","dataType":"d:text"}]}"""),
			"/nodes/-root-" => "{\"entry\":" + Node("root", "Company Home", true) + "}",
			"/nodes/root/children" => List(Node("home1", "John Home", true), Node("lib1", "documentLibrary", true), Node("m1", "Matters", true), Node("f1", "Lease.pdf", false, """{"cm:title":"The lease"}""")),
			"/nodes/m1/children" => List(Node("m2", "Closed", true)),
			"/nodes/m2/children" => List(),
			"/nodes/home1/children" => List(Node("f2", "cv.docx", false)),
			"/nodes/lib1/children" => List(Node("f3", "Will.pdf", false, """{"cm:title":"Last will"}""")),
			"/nodes/f1/versions" => List("""{"id":"3.0","name":"Lease.pdf","isFile":true,"versionComment":"Signed"}""", """{"id":"2.0","name":"Lease.pdf","isFile":true,"versionComment":"Signed"}""", """{"id":"1.0","name":"Lease.pdf","isFile":true}"""),
			"/nodes/f3/versions" => List("""{"id":"1.0","name":"Will.pdf","isFile":true}"""),
			var x when x.StartsWith("/nodes/") && x.EndsWith("/versions") => List(),
			"/nodes/f1/versions/3.0/content" => "lease v3",
			"/nodes/f1/versions/2.0/content" => "lease v2",
			"/nodes/f1/versions/1.0/content" => "lease v1",
			"/nodes/f2/versions/f2/content" => "cv",
			"/nodes/f3/versions/1.0/content" => "will",
			"/resources/historical/alfresco-access/-default-/public/verity/versions/1/nodes/f1/comments" =>
				List("""{"id":"c1","title":"Review","content":"<p>Check the rent</p>","createdBy":{"id":"jsmith"}}""", """{"id":"c2","title":"Done","content":"<p>Rent agreed</p>","createdBy":{"id":"admin"}}"""),
			"/resources/historical/alfresco-access/-default-/public/verity/versions/1/nodes/m1/comments" => List("""{"id":"c3","title":"Index","content":"<p>Old matters</p>"}"""),
			var x when x.EndsWith("/comments") => List(),
			"/nodes/f1/tags" => List("""{"id":"t1"}""", """{"id":"t2"}"""),
			"/nodes/root/tags" => List("""{"id":"t2"}"""),
			"/nodes/m1/tags" => List("""{"id":"t1"}"""),
			var x when x.EndsWith("/tags") => List(),
			_ => throw new InvalidOperationException(Path),
		};
	}

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			HttpListenerContext Context;
			try
			{
				Context = await Listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			// A page that the client no longer waits for may find its connection closed.
			_ = Task.Run(async () =>
			{
				try
				{
					var Body = await new StreamReader(Context.Request.InputStream).ReadToEndAsync();
					string Text;
					try
					{
						if (Context.Request.Url!.AbsolutePath == Failing)
						{
							Context.Response.StatusCode = 403;
							Text = """{"error":{"statusCode":403,"briefSummary":"listing failed"}}""";
						}
						else
							Text = Answer(Context.Request.Url!.AbsolutePath["/api".Length..], Context.Request.Url.Query, Body);
					}
					catch (InvalidOperationException)
					{
						Unknown.Add(Context.Request.Url!.AbsolutePath);
						Context.Response.StatusCode = 404;
						Text = """{"error":{"statusCode":404,"briefSummary":"unknown"}}""";
					}
					var Bytes = Encoding.UTF8.GetBytes(Text);
					Context.Response.ContentType = "application/json";
					await Context.Response.OutputStream.WriteAsync(Bytes);
					Context.Response.Close();
				}
				catch (Exception)
				{
				}
			});
		}
	}

	private AlfrescoOptions Options(bool Historical = true) => EngineRun.EveryInclude(new AlfrescoOptions
	{
		Authorization_Users = new() { Enabled = true, Value = [new() { UserName = "admin", Password = "secret" }] },
		Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", $"{HostName}/api") } },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	}) with
	{
		Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = Historical } },
	};

	/// <summary>
	/// With older versions left out, each file keeps its newest version (the listing's first) and
	/// the file record that comes with it.
	/// </summary>
	[Fact]
	public async Task Extract_CurrentVersionsOnly_KeepsEachFilesNewest()
	{
		await EngineRun.RunAsync(Options(Historical: false), Store, new RunLog());
		using var Context = Store.Connect();
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.File.Name);
		Assert.Equal([$"Lease 3.0 {long.MaxValue}", $"Will 1.0 {long.MaxValue}", $"cv f2 {long.MaxValue}"],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => $"{Files[x.Final.DocumentFile.Id]} {x.Final.ReferenceCode} {x.Final.DisplayOrder}").Order(StringComparer.Ordinal));
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheRepository()
	{
		// The listing of an empty folder is refused: the run goes on and keeps the error as a record.
		Failing = "/api/nodes/m2/children";
		await EngineRun.RunAsync(Options(), Store, new RunLog(), x => x.Message == "listing failed");
		Assert.Empty(Unknown);

		using var Context = Store.Connect();
		Assert.Equal(["listing failed"], (await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => x.Final.Subject));
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		Assert.Equal(["Administrator True", "John Smith True", "Mary Doe False"], await Rows<UserPacket>(x => $"{x.Final.FullName} {x.Final.Status == PacketStatus.Active}"));
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).ToDictionary(x => x.Final.ReferenceCode, x => x.Id);
		Assert.Equal(["admin", "jsmith", "mdoe"], Contacts.Keys.Order());
		var Smith = Contacts["jsmith"];
		Assert.Equal([$"{Smith} john@smith.test"], await Rows<EmailAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal([$"{Smith} 555-0100"], await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		// The employer and job title values point at the two fixed contact fields.
		var Fields = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([$"{Smith} {CustomFieldDefinitionPacketNames.Employer_Name} Smith Law", $"{Smith} {CustomFieldDefinitionPacketNames.Job_Title} Partner"],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => $"{x.Final.Parent.Id} {Fields[x.Final.CustomFieldDefinition.Id].Subject} {x.Final.Value}").Order());

		// Groups are user and contact categories; a person joins by the person's id, a nested group
		// by its authority id.
		var Groups = (await Context.DbSet<UserCategoryPacket>().ToListAsync()).ToDictionary(x => x.Final.Subject, x => x.Id);
		Assert.Equal(["Lawyers", "Unnamed Private Messaging Folder"], Groups.Keys.Order());
		Assert.Equal(2, await Context.DbSet<ContactCategoryPacket>().CountAsync());
		var Members = await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id}");
		Assert.Contains($"{Groups["Lawyers"]} {Smith}", Members);
		Assert.Contains($"{Groups["Unnamed Private Messaging Folder"]} {Contacts["mdoe"]}", Members);
		Assert.Equal(3, Members.Count);
		Assert.Equal(3, await Context.DbSet<ContactCategoryParticipatingEntityPacket>().CountAsync());

		// A site is a matter, and its people are the matter's users by the same ids.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).ToDictionary(x => x.Final.Subject, x => x.Id);
		Assert.Equal(["Doe Trust", "Smith Estate"], Matters.Keys.Order());
		Assert.Equal([$"{Matters["Doe Trust"]} {Smith} SiteCollaborator", $"{Matters["Doe Trust"]} {Contacts["mdoe"]} SiteConsumer", $"{Matters["Smith Estate"]} {Smith} SiteManager"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		var Tags = (await Context.DbSet<TagPacket>().ToListAsync()).ToDictionary(x => x.Final.Subject, x => x.Id);
		Assert.Equal(["closed", "urgent"], Tags.Keys.Order());

		// Each listed folder with its owner and path: a home folder belongs to its person and starts
		// the path anew, a site's container to the site's matter under the container's folder id.
		var Folders = (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).ToDictionary(x => x.Final.Folder.RelativePath, x => x.Final);
		Assert.Equal([$"/ {Smith} {MigrationDbContextTables.ContactPacket}", "/Company Home/  ", "/Company Home/Matters/  ", "/Company Home/Matters/Closed/  ", $"/documentLibrary/ {Matters["Smith Estate"]} {MigrationDbContextTables.MatterPacket}"],
			Folders.Values.Select(x => $"{x.Folder.RelativePath} {x.Parent.Id} {x.Parent.Type}").Order(StringComparer.Ordinal));

		// Each file and its downloaded versions; a file without a version history downloads once,
		// under its node id. A file in a home folder belongs to its person, one in a site's container
		// to the site's matter.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).ToDictionary(x => x.Final.File.Name, x => x.Final);
		Assert.Equal(["Lease", "Will", "cv"], Files.Keys.Order(StringComparer.Ordinal));
		Assert.Equal((Smith, MigrationDbContextTables.ContactPacket), (Files["cv"].Parent.Id, Files["cv"].Parent.Type));
		Assert.Equal((Matters["Smith Estate"], MigrationDbContextTables.MatterPacket), (Files["Will"].Parent.Id, Files["Will"].Parent.Type));
		Assert.Equal("/Company Home/", Files["Lease"].Folder.RelativePath);
		// The listing's first version (the newest) is stored as the latest, which sorts after every
		// other, so an inject that takes the last by display order takes it as current; the others
		// keep their listing index.
		var FileNames = Files.ToDictionary(x => x.Value.Id, x => x.Key);
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal(["Lease 1.0 2 lease v1", "Lease 2.0 1 lease v2", $"Lease 3.0 {long.MaxValue} lease v3", $"Will 1.0 {long.MaxValue} will", $"cv f2 {long.MaxValue} cv"],
			Versions.Select(x => $"{FileNames[x.DocumentFile.Id]} {x.ReferenceCode} {x.DisplayOrder} {File.ReadAllText(x.Content.FromPath)}").Order(StringComparer.Ordinal));
		Assert.Equal("3.0", Versions.Where(x => x.DocumentFile.Id == Files["Lease"].Id).OrderBy(x => x.DisplayOrder).Last().ReferenceCode);

		// Comments are notes on their file or folder, as is each version's comment (3.0 and 2.0 give
		// the same one); node tags link their tag to the tagged file or folder.
		var MattersFolder = Folders["/Company Home/Matters/"].Id;
		Assert.Equal(new[] { $"{Files["Lease"].Id} Check the rent", $"{Files["Lease"].Id} Rent agreed", $"{Files["Lease"].Id} Signed", $"{Files["Lease"].Id} Signed", $"{MattersFolder} Old matters" }.Order(StringComparer.Ordinal),
			await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));
		Assert.Equal(new[] { $"{Files["Lease"].Id} {MigrationDbContextTables.DocumentFilePacket} {Tags["urgent"]}", $"{Files["Lease"].Id} {MigrationDbContextTables.DocumentFilePacket} {Tags["closed"]}",
				$"{Folders["/Company Home/"].Id} {MigrationDbContextTables.DocumentFolderPacket} {Tags["closed"]}", $"{MattersFolder} {MigrationDbContextTables.DocumentFolderPacket} {Tags["urgent"]}" }.Order(StringComparer.Ordinal),
			await Rows<TagRelatedEntityPacket>(x => $"{x.Final.RelatedTo.Id} {x.Final.RelatedTo.Type} {x.Final.Tag.Id}"));

		// The dictionary's properties are field definitions for folders, files and versions; a
		// file's property values point at them.
		Assert.Equal(6, (await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Count);
		Assert.Equal(9, Fields.Values.Count(x => x.Parent.Type != MigrationDbContextTables.ContactPacket));
		// A file's values come once, with its latest version, though the lease has three.
		Assert.Equal([$"{Files["Lease"].Id} Title The lease", $"{Files["Will"].Id} Title Last will"],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket).Select(x => $"{x.Final.Parent.Id} {Fields[x.Final.CustomFieldDefinition.Id].Subject} {x.Final.Value}").Order(StringComparer.Ordinal));
	}
}
