using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.IManageWork;
using InjectOptions = UniversalMigrator.Inject.IManageWork.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.IManageWork;

/// <summary>
/// The iManage Work injector, through its engine's phases with every include on, against a local
/// site that answers like the service: the store's user categories become library groups (an
/// existing group reused by its id), its users library users (an existing user reused by e-mail)
/// and its memberships group members. The store holds no other kind.
/// </summary>
public sealed class InjectIManageWorkTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly IManageWorkService Service = new();

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
	}

	[Fact]
	public async Task Inject_UsersGroupsAndMembers()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<UserCategoryPacket> { Original = new() { Id = "g1", ReferenceCode = "PARTNERS", Subject = "Partners" } }.Create(),
				new Frame<UserCategoryPacket> { Original = new() { Id = "g2", ReferenceCode = "STAFF", Subject = "Staff" } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u1", UserName = "alee", Email = "ann@firm.test", FirstName = "Ann", LastName = "Lee", Kind = UserPacketKind.Internal } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u2", UserName = "BRAY", Email = "bo@firm.test", FirstName = "Bo", LastName = "Ray", Kind = UserPacketKind.Internal } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u3", FirstName = "No", LastName = "Name", Kind = UserPacketKind.Internal } }.Create(),
				new Frame<UserCategoryParticipatingEntityPacket> { Original = new() { Id = "m1", UserCategory = { Id = "g1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket } } }.Create(),
				new Frame<UserCategoryParticipatingEntityPacket> { Original = new() { Id = "m2", UserCategory = { Id = "g2" }, Participant = { Id = "u2", Type = MigrationDbContextTables.UserPacket } } }.Create());
			await Context.SaveChangesAsync();
		}
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"LIB"}]}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/groups?OFFSET=0", """{"data":[{"id":"PARTNERS","full_name":"Partners"}]}""")
			.Answer("POST /WORKcustomers/1/libraries/LIB/groups", """{}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/groups/STAFF", """{"data":{"id":"STAFF","full_name":"Staff","enabled":true}}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/users?OFFSET=0", """{"data":[{"id":"ALEE","user_id":"alee","email":"ann@firm.test"}]}""")
			.Answer("POST /WORKcustomers/1/libraries/LIB/users", """{}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/users/BRAY", """{"data":{"id":"BRAY","user_id":"BRAY","email":"bo@firm.test"}}""");

		var Options = EngineRun.EveryInclude(new InjectOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_Scope = new() { Enabled = true, Value = "LIB" },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Data_Insert = new() { Enabled = true },
			Merge_Users = new() { Include = true },
			Create_Users = new() { Include = true },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Stored = Store.Connect();
		Assert.Equal([("g1", "PARTNERS"), ("g2", "STAFF")], (await Stored.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id)));
		// The user found by e-mail is reused, the other added; one without a user name (the mistake)
		// is not added and keeps its error.
		var Users = (await Stored.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("u1", "ALEE", false), ("u2", "BRAY", false), ("u3", "", true)], Users.Select(x => (x.Id, x.Result.Id ?? "", x.Error.Description.IsNotBlank())));
		Assert.Equal([("m1", "ALEE"), ("m2", "BRAY")], (await Stored.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id)));

		// The writes: the group and the user added (side by side, in one phase), then each member put
		// in its group by the ids the service gave. The bodies' keys come from the client's key table,
		// whose text is not in the repository, so they read as the table's member names.
		var Writes = Service.Requests.Where(x => x.Method != "GET").Select(x => (x.Method, x.Path, Body: JsonSerializer.Serialize(JsonSerializer.Deserialize<JsonElement>(x.Body)))).ToList();
		Assert.Equal([("POST", "/WORKcustomers/1/libraries/LIB/groups", """{"id":"STAFF","enabled":true,"fullname":"Staff","isexternal":false}"""),
			("POST", "/WORKcustomers/1/libraries/LIB/users", """{"id":"BRAY","useridex":"BRAY","email":"bo@firm.test","fullname":"Bo Ray","userpassword":"u2","passwordneverexpire":true,"forcepasswordchange":false,"allowlogon":true,"isexternal":false,"preferredlibrary":"LIB","rolealias":"ub"}""")],
			Writes.Take(2).OrderBy(x => x.Path));
		Assert.Equal([("PUT", "/WORKcustomers/1/libraries/LIB/groups/PARTNERS/members", """{"Action":"AddValue","DataType":"UsersValue","data":["ALEE"]}"""),
			("PUT", "/WORKcustomers/1/libraries/LIB/groups/STAFF/members", """{"Action":"AddValue","DataType":"UsersValue","data":["BRAY"]}""")], Writes.Skip(2).OrderBy(x => x.Path));
	}

	/// <summary>
	/// A category with no parent is a top-level category: it is added to the library and stored
	/// under the id the service gives.
	/// </summary>
	[Fact]
	public async Task Inject_TopLevelDocumentCategory()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.Add(new Frame<DocumentCategoryPacket> { Original = new() { Id = "k1", ReferenceCode = "LTR", Subject = "Letters" } }.Create());
			await Context.SaveChangesAsync();
		}
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"LIB"}]}""")
			.Answer("GET /WORKcustomers/1/libraries/LIB/document_categories/LTR", """{"data":{"id":"LTR","description":"Letters"}}""");

		await EngineRun.RunAsync(EngineRun.EveryInclude(new InjectOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_Scope = new() { Enabled = true, Value = "LIB" },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Data_Insert = new() { Enabled = true },
			Create_DocumentCategories = new() { Include = true },
		}), Store, new RunLog());

		using var Stored = Store.Connect();
		Assert.Contains("LTR", (await Stored.DbSet<DocumentCategoryPacket>().SingleAsync()).Result.Id);
		Assert.Single(Service.Requests, x => x.Method == "POST" && x.Path == "/WORKcustomers/1/libraries/LIB/document_categories");
	}
}
