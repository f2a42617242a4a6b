using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LandeDex;

namespace UniversalMigrator.Tests.Extract.LandeDex;

/// <summary>
/// The LandeDex extractor through its engine's phases against an in-memory service: the signed-in
/// user names the firm, whose tables are read through the query endpoint into users, contacts with
/// their categories, custom fields and e-mail addresses, matters with their practice areas and
/// categories, document categories, folders and files, and notes on contacts, matters and files.
/// Not served: the test codes, whose firm code and query text are not in the repository (their
/// agent sends nothing), and the document download, whose routes are not in the repository either
/// (each version keeps its error).
/// </summary>
public sealed class ExtractLandeDexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("landedex-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The agents' ids: the record's number under a blank prefix.
	/// </summary>
	private static string Id(long Value) => Frame.PrefixId("", Value);

	/// <summary>
	/// A custom field definition's id: its column name, upper-cased, under a blank prefix.
	/// </summary>
	private static string Column(string Name) => Frame.PrefixId("", Name);

	/// <summary>
	/// Answers the sign-in host with the user, and each table query with its rows: the first page
	/// (no "where" after the last id) gets the rows, the next page none; any other route is unknown.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Tables = new()
		{
			["RESOURCE"] = """[{"ResourceId":1,"FullName":"Ann Lee","IsActive":1,"ResourceEmail":"ann@lee.test"},{"ResourceId":2,"FullName":"Bob Ray","IsActive":0}]""",
			["CLIENTCUSTOMCOLUMNMAPPER"] = """[{"ClientCustomColumnMapperId":5,"OriginalColumnName":"CustomField1","DisplayName":"Referral","Enable":true},{"ClientCustomColumnMapperId":6,"OriginalColumnName":"ExternalId1","Enable":false}]""",
			["CLIENTTYPE"] = """[{"ClientTypeId":3,"ClientTypeName":"Corporate"},{"ClientTypeId":4,"ClientTypeName":"Private"}]""",
			["CLIENT"] = """[{"ClientId":10,"ClientName":"Cy Dow","ClientTypeId":3,"ClientNo":"C-10","IsActive":1,"CustomField1":"Web"},{"ClientId":12,"ClientName":"Di Fox","ClientTypeId":4,"IsActive":0,"ExternalId1":"X-12"}]""",
			// The second address has none: it is dropped.
			["CLIENTEMAIL"] = """[{"ClientEmailId":11,"ClientId":10,"Email":"cy@dow.test"},{"ClientEmailId":13,"ClientId":12,"Email":"di@fox.test"},{"ClientEmailId":14,"ClientId":12}]""",
			["BINDERCAT"] = """[{"BinderCatId":40,"CatName":"Urgent"},{"BinderCatId":41,"CatName":"Pro bono"}]""",
			["BINDERTYPE"] = """[{"BinderTypeId":50,"BinderTypeName":"Litigation"},{"BinderTypeId":51,"BinderTypeName":"Estates"}]""",
			["BINDER"] = """[{"BinderId":20,"ClientId":10,"BinderName":"Dow v. Roe","IsActive":1,"BinderTypeId":50,"BinderCatId":40},{"BinderId":21,"ClientId":12,"BinderName":"Old lease","IsActive":0,"Deleted":1,"BinderTypeId":51,"BinderCatId":41}]""",
			["DOCCAT"] = """[{"DocCatId":60,"CatName":"Pleadings"},{"DocCatId":61,"CatName":"Letters"}]""",
			["BINDERNODE"] = """[{"BinderNodeId":70,"BinderId":20,"NodeName":"Court","ParentNodeId":0},{"BinderNodeId":71,"BinderId":20,"NodeName":"Drafts","ParentNodeId":70}]""",
			["DOCUMENT"] = """
				[{"DocumentId":80,"BinderId":20,"BinderNodeId":71,"DocCatId":60,"DocName":"Complaint","DocType":"pdf","DVersion":2,"Rev1CreateDate":"2024-02-01","Rev1CreateTime":"09:00:00"},
				 {"DocumentId":81,"BinderId":21,"BinderNodeId":70,"DocCatId":61,"DocName":"Letter","DocType":"docx","DVersion":1,"Rev1CreateDate":"2024-02-02","Rev1CreateTime":"09:00:00"}]
				""",
			// The last note's table is none that the extractor knows: it is dropped.
			["NOTE"] = """
				[{"NoteId":30,"AssocTable":"BINDER","ParentId":20,"NoteDate":"2024-03-01","NoteTime":"10:00:00","NoteText":"Filed"},
				 {"NoteId":31,"AssocTable":"CLIENT","ParentId":10,"NoteDate":"2024-03-02","NoteTime":"11:00:00","NoteText":"Called"},
				 {"NoteId":32,"AssocTable":"DOCUMENT","ParentId":80,"NoteDate":"2024-03-03","NoteTime":"12:00:00","NoteText":"Signed"},
				 {"NoteId":33,"AssocTable":"INVOICE","ParentId":90,"NoteDate":"2024-03-04","NoteTime":"13:00:00","NoteText":"Paid"}]
				""",
		};

		public List<string> Firms { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			string? Body = null;
			if (Request.RequestUri!.Host == "auth.landedex.test")
				Body = """{"Name":"Ann Lee","Email":"ann@lee.test","AvailableFirms":"F1"}""";
			else if (Request.RequestUri.AbsolutePath.StartsWith("/fws/docitwebapi/api/query/"))
			{
				lock (Firms) Firms.Add(Request.RequestUri.Segments[^1]);
				var Query = await Request.Content!.ReadAsStringAsync(Token);
				var Table = Regex.Match(Query, @"from (\w+)").Groups[1].Value;
				Body = $$"""{"Results":{{(Query.Contains(" where ") ? "[]" : Tables[Table])}}}""";
			}
			return Body is null ? new HttpResponseMessage(HttpStatusCode.NotFound) : new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_TheFirmsTables()
	{
		var Service = new Service();
		var Shard = new Shard { Name = "Test", RuntimeHost = ShardHosts.CreateHttps("landedex.test"), AuthHost = ShardHosts.CreateHttps("auth.landedex.test") };
		var Sender = new HttpClient(Service).SendUsingHttpClient();
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [ApiClient.FromApiClientToken(Shard, new BearerApiClientToken { Value = "token-1" }, null, Sender, Sender, Sender, Sender)!] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog());

		// Every table is read for the signed-in user's firm.
		Assert.All(Service.Firms, x => Assert.Equal("F1", x));
		using var Context = Store.Connect();
		Assert.Equal([(Id(1), "Ann", "Lee", "ann@lee.test", PacketStatus.Active), (Id(2), "Bob", "Ray", "", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status)));
		Assert.Equal([(Id(3), "Corporate"), (Id(4), "Private")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([(Id(10), "Cy Dow", "C-10", PacketStatus.Active), (Id(12), "Di Fox", "", PacketStatus.Inactive)], (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.ReferenceCode, x.Final.Status)));
		Assert.Equal([(Id(3), Id(10)), (Id(4), Id(12))], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([("cy@dow.test", Id(10)), ("di@fox.test", Id(12))], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Value, x.Final.Parent.Id)));

		// The built-in definitions and the service's, by column name; a value per contact and column.
		Assert.Equal([(Column("CUSTOMFIELD1"), "Referral", PacketStatus.Active), (Column("EDUCATION"), "Education", PacketStatus.Active), (Column("EXTERNALID1"), "ExternalId1", PacketStatus.Inactive), (Column("MEMBERSHIPS"), "Memberships", PacketStatus.Active), (Column("NOTEINFO"), "Note Info", PacketStatus.Active)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal).Select(x => (x.Id, x.Final.Subject, x.Final.Status)));
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Value != "").OrderBy(x => x.Final.Parent.Id).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value));
		Assert.Equal([(Id(10), Column("CUSTOMFIELD1"), "Web"), (Id(12), Column("EXTERNALID1"), "X-12")], Values);

		// An open binder is active; a deleted one is deleted whatever its open flag says.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id));
		Assert.Equal([(Id(20), "Dow v. Roe", PacketStatus.Active, Id(10), Id(50)), (Id(21), "Old lease", PacketStatus.Deleted, Id(12), Id(51))], Matters);
		Assert.Equal([(Id(50), "Litigation"), (Id(51), "Estates")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([(Id(40), "Urgent"), (Id(41), "Pro bono")], (await Context.DbSet<MatterCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([(Id(40), Id(20)), (Id(41), Id(21))], (await Context.DbSet<MatterCategoryParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.MatterCategory.Id, x.Final.Participant.Id)));

		// Folders and files hang under their binder, at the path of their node.
		Assert.Equal([(Id(60), "Pleadings"), (Id(61), "Letters")], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([(Id(70), "/Court/", Id(20)), (Id(71), "/Court/Drafts/", Id(20))], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.Parent.Id)));
		Assert.Equal([(Id(80), "Complaint", "pdf", "/Court/Drafts/", Id(20), Id(60)), (Id(81), "Letter", "docx", "/Court/", Id(21), Id(61))],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.DocumentCategory.Id)));
		// Each version points into the cache; its download, unserved, leaves an error on it.
		Assert.Equal([(Id(80), 2L, "80.pdf", false), (Id(81), 1L, "81.docx", false)],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder ?? -1, Path.GetFileName(x.Final.Content.FromPath), File.Exists(x.Final.Content.FromPath))));
		Assert.Equal([(Id(80), MigrationDbContextTables.DocumentFileVersionPacket), (Id(81), MigrationDbContextTables.DocumentFileVersionPacket)],
			(await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type)).Distinct().Order());

		// A note's table names the kind of its parent.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Parent.Type));
		Assert.Equal([(Id(30), Id(20), MigrationDbContextTables.MatterPacket), (Id(31), Id(10), MigrationDbContextTables.ContactPacket), (Id(32), Id(80), MigrationDbContextTables.DocumentFilePacket)], Notes);
	}
}
