using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.IManageWork;
using ExtractOptions = UniversalMigrator.Extract.IManageWork.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.IManageWork;

/// <summary>
/// The iManage Work extractor through its engine's own phase list with every include on: a session
/// token signs in to a local site that answers like the service (its paths read as the names of
/// 201's path tables, whose text is not in this repository), and the library named by the scope is
/// chosen.
/// </summary>
public sealed class ExtractIManageWorkTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly IManageWorkService Service = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-imanagework-").FullName;

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	[Fact]
	public async Task Extract_TheLibrary_ComesWithItsLinks()
	{
		// Users and groups (the user list is asked with roles and without), the contacts and matters
		// of the first two custom lists (found by alias), options of the third, workspaces with
		// their security, and document classes with their subclasses. The harmless mistake: the
		// second workspace is listed without its type, so its security lookup fails and is kept as an
		// error record. The document listings' window keys are hidden texts (201) that the site cannot
		// tell apart, so documents stay unserved: their empty answer fails to parse (JsonException).
		// Folders and captions get empty lists.
		const string Library = "GET /WORKcustomers/1/libraries/LIB";
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"OTHER"},{"id":"LIB"}]}""")
			.Answer($"{Library}/users?OFFSET=0", """{"data":[{"id":"ANN","full_name":"Ann Lee","email":"ann@firm.example","allow_logon":true},{"id":"BOB","full_name":"Bob Stone","allow_logon":false}]}""")
			.Answer($"{Library}/users?ROLES=0", """{"data":[]}""")
			.Answer($"{Library}/groups?OFFSET=0", """{"data":[{"id":"PARTNERS","full_name":"Partners","enabled":true},{"id":"STAFF","full_name":"Staff","enabled":false}]}""")
			.Answer($"{Library}/groups/PARTNERS/members?OFFSET=0", """{"data":[{"id":"ANN"},{"id":"BOB"}]}""")
			.Answer($"{Library}/custom/1/search?skip=0&alias=a*", """{"data":[{"id":"C1","description":"Ann Lee","enabled":true},{"id":"C2","description":"Stone Corp","enabled":false}]}""")
			.Answer($"{Library}/custom/2/search?skip=0&parent_id=C1", """{"data":[{"id":"M1","description":"Lee v. Stone","enabled":true,"parent":{"id":"C1"}}]}""")
			.Answer($"{Library}/custom/2/search?skip=0&parent_id=C2", """{"data":[{"id":"M2","description":"Stone estate","enabled":true,"parent":{"id":"C2"}}]}""")
			.Answer($"{Library}/custom/3/search?skip=0&alias=a*", """{"data":[{"id":"ADMIN","description":"Administrative","enabled":true},{"id":"APPEAL","description":"Appeal","enabled":true}]}""")
			.Answer($"{Library}/workspaces", """{"data":{"results":[{"id":"LIB!7","wstype":"workspace","name":"Lee v. Stone","custom1":"C1","custom2":"M1","owner":"ANN"},{"id":"LIB!8","name":"Stone estate","custom1":"C2","custom2":"M2","owner":"BOB"}]}}""")
			.Answer($"{Library}/document_categories/PLEAD/sub?skip=0", """{"data":[{"id":"MOT","description":"Motions","parent":{"id":"PLEAD"}}]}""")
			.Answer($"{Library}/document_categories/CORR/sub?skip=0", """{"data":[{"id":"LTR","description":"Letters","parent":{"id":"CORR"}}]}""")
			.Answer($"{Library}/document_categories?skip=0", """{"data":[{"id":"PLEAD","description":"Pleadings"},{"id":"CORR","description":"Correspondence"}]}""")
			.Answer("GET /WORK_prefix1_libraryLIB_workspaceLIB!7_postfix", """{"data":[{"id":"ANN","type":"user","access_level":"Full Access"},{"id":"PARTNERS","type":"group","access_level":"read"}],"default_security":"private"}""");

		await EngineRun.RunAsync(EngineRun.EveryInclude(new ExtractOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_Scope = new() { Enabled = true, Value = "lib" },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog(), x => x is JsonException);

		using var Context = Store.Connect();
		Assert.Equal([("ANN", PacketStatus.Active, "Ann", "Lee", "ann@firm.example"), ("BOB", PacketStatus.Obsolete, "Bob", "Stone", "")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.LastName, x.Final.Email)).Order());
		Assert.Equal([("PARTNERS", "Partners"), ("STAFF", "Staff")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("PARTNERS", "ANN"), ("PARTNERS", "BOB")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("C1", ContactPacketKind.Person, "Ann Lee"), ("C2", ContactPacketKind.Company, "Stone Corp")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)).Order());
		// Matters from the custom lists (skipped, as the agent writes them) and from the workspaces,
		// each naming its client contact.
		Assert.Equal([("C1,M1", "M1", "C1", PacketStatus.Skipped), ("C2,M2", "M2", "C2", PacketStatus.Skipped), ("LIB!7", "M1", "C1", PacketStatus.Active), ("LIB!8", "M2", "C2", PacketStatus.Active)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ClientContact.Id, x.Final.Status)).Order());
		Assert.Equal([("LIB!7", "ANN"), ("LIB!8", "BOB")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		Assert.Equal(["PL-Custom1,C1", "PL-Custom1,C2", "PL-Custom2,C1,M1", "PL-Custom2,C2,M2", "PL-Custom3,ADMIN", "PL-Custom3,APPEAL"], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal([("LIB!7", "PL-Custom1,C1"), ("LIB!7", "PL-Custom2,C1,M1"), ("LIB!8", "PL-Custom1,C2"), ("LIB!8", "PL-Custom2,C2,M2")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("CORR", ""), ("CORR,LTR", "CORR"), ("PLEAD", ""), ("PLEAD,MOT", "PLEAD")],
			(await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ParentDocumentCategory.Id)).Order());
		Assert.Equal([("", "Private"), ("ANN", "Full_Access"), ("PARTNERS", "Read")],
			(await Context.DbSet<SecurityPacket>().ToListAsync()).Where(x => x.Final.Parent.Id == "LIB!7").OrderBy(x => x.Final.DisplayOrder).Select(x => (x.Final.Participant.Id, x.Final.Permission.Value)));
		Assert.Equal(["LIB!8"], (await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => x.Final.Parent.Id));
		// Every request carried the bearer token's header.
		Assert.DoesNotContain(Service.Requests, x => x.Path.StartsWith("/WORK") is false && x.Path != "/_api_customers_me");
	}
}
