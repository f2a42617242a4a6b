/*
 * Turns migrated security entries into grants and default-security settings through a local site,
 * then checks what came of each entry. Each test fills a fresh store with the same migrated
 * matter, folder, document, user and group, plus its own security entries. It then signs in
 * through three locked phases and runs one security agent. Last, it checks the result id each
 * entry was given and the single POST the agent sent. An entry that the agent applies takes its
 * parent's target id, while one it skips or fails keeps an empty result. xUnit builds a new
 * instance per test, so each test has its own store and service.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IManageWork.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.IManageWork;
using InjectLocalizer = UniversalMigrator.Inject.IManageWork.Localizer;
using InjectOptions = UniversalMigrator.Inject.IManageWork.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Inject.IManageWork;

/// <summary>
/// The iManage Work injector's security: the store's security entries of a migrated matter, folder or
/// document become default security and access grants on the workspace, folder or document in a
/// local site that answers like the service. The permission names and values come from tables
/// whose text is not in the repository, so they read as the tables' member names (a name reads as
/// empty), and so do the service's paths.
/// </summary>
public sealed class InjectIManageWorkSecurityTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly IManageWorkService Service = new();

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
	}

	/// <summary>
	/// The migrated matter (workspace LIB!7), folder (FOLDER1) and document (DOC1), user JDOE and
	/// group STAFF, and the given security entries.
	/// </summary>
	private async Task FillStoreAsync(params Frame<SecurityPacket>[] Entries)
	{
		// The store starts empty for every test, so the schema is created on this connection
		// before any row is added.
		using var Context = Store.Connect();
		await Context.EnsureCreatedAsync();
		// Each migrated record carries the target id an agent looks up when an entry names it as
		// parent or participant: m1 leads to LIB!7, f1 to FOLDER1, d1 to DOC1, u1 to JDOE and g1
		// to STAFF.
		Context.AddRange(
			Migrated(new Frame<MatterPacket> { Original = new() { Id = "m1", ReferenceCode = "M1" } }, "LIB!7"),
			Migrated(new Frame<DocumentFolderPacket> { Original = new() { Id = "f1", Folder = { RelativePath = "/Cases/" } } }, "FOLDER1"),
			Migrated(new Frame<DocumentFilePacket> { Original = new() { Id = "d1", Folder = { RelativePath = "/Cases/" }, File = { Name = "lease", Extension = "pdf" } } }, "DOC1"),
			Migrated(new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "John", LastName = "Doe" } }, "JDOE"),
			Migrated(new Frame<UserCategoryPacket> { Original = new() { Id = "g1", ReferenceCode = "STAFF" } }, "STAFF"));
		// Entries go in with no result id unless a test sets one beforehand, as the last test
		// does.
		Context.AddRange(Entries);
		await Context.SaveChangesAsync();
	}

	private static Frame<T> Migrated<T>(Frame<T> Frame, string ResultId) where T : Packet, new()
	{
		// The result id is set on the created frame, and in these tests that is what marks the
		// record as migrated to that target id.
		var Created = Frame.Create();
		Created.Result.Id = ResultId;
		return Created;
	}

	/// <summary>
	/// Parent and participant are named by store id and table name, and the permission by name and
	/// value; Create is called so the entry has a result id, which stays empty until an agent sets
	/// it.
	/// </summary>
	private static Frame<SecurityPacket> Entry(string Id, string ParentId, string ParentType, string Name, string Value, string ParticipantId, string ParticipantType)
		=> new Frame<SecurityPacket>
		{
			Original = new()
			{
				Id = Id,
				Parent = { Id = ParentId, Type = ParentType },
				Permission = { Name = Name, Value = Value },
				Participant = { Id = ParticipantId, Type = ParticipantType },
			},
		}.Create();

	/// <summary>
	/// Signs in to the local site as ADMIN in library LIB, then runs the given agent.
	/// </summary>
	private async Task<RunLog> InjectAsync(IMigrationEngineAction Agent)
	{
		// The sign-in answers give customer 1 and user ADMIN, and the customer id reappears in the
		// libraries path; library LIB matches the scope set below, and ADMIN being the signed-in
		// user is what the folder default-security test relies on.
		Service
			.Answer("GET /_api_customers_me", """{"data":{"user":{"customer_id":1,"id":"ADMIN","user_id":"ADMIN"}}}""")
			.Answer("GET /WORKcustomers/1/libraries", """{"data":[{"id":"LIB"}]}""");
		// One option set serves every agent here: data insertion and all three security includes
		// are on, with the shard and session token taken from the local service.
		var Options = new InjectOptions
		{
			Project_Database = Store.Connection,
			Authorization_Shard = new() { Enabled = true, Value = Service.Shard },
			Authorization_Scope = new() { Enabled = true, Value = "LIB" },
			Authorization_SessionTokens = new() { Enabled = true, Value = [IManageWorkService.Token] },
			Data_Insert = new() { Enabled = true },
			Include_MatterSecurity = new() { Include = true },
			Include_DocumentFolderSecurity = new() { Include = true },
			Include_DocumentFileSecurity = new() { Include = true },
		};
		var Log = new RunLog();
		// The three sign-in agents run in locked phases before the agent under test, which gets
		// the only unlocked phase; the log is returned so tests can check it for warnings.
		await EngineRun.RunAsync(Options, new InjectLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<SessionTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ScopeResolverAgent>()),
			IMigrationEnginePhases.Create(Agent));
		return Log;
	}

	private async Task<List<(string Id, string Result)>> ResultsAsync()
	{
		using var Context = Store.Connect();
		// Entries come back sorted by store id as (id, result id) pairs, so an entry no agent
		// applied reads with an empty result.
		return (await Context.DbSet<SecurityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id)).ToList();
	}

	private (string Path, string Body) Sent()
	{
		// Assert.Single makes each test also prove that exactly one POST went out, so entries that
		// fail, are skipped or were already done sent nothing.
		var Post = Assert.Single(Service.Requests, x => x.Method == "POST");
		// The body is parsed and written again so that its layout matches the compact JSON
		// literals the tests compare against.
		return (Post.Path, JsonSerializer.Serialize(JsonSerializer.Deserialize<JsonElement>(Post.Body)));
	}

	[Fact]
	public async Task Inject_MatterAccessLevels_GrantsTheUserOnTheWorkspaceAndFailsAnUnknownLevel()
	{
		// s1's level is a member of the permissions table, while s2's raw value Change_Security is
		// not one, and that drives the failure path.
		await FillStoreAsync(
			Entry("s1", "m1", MigrationDbContextTables.MatterPacket, Permissions.Access_Level, Permissions.Full_Access, "u1", MigrationDbContextTables.UserPacket),
			Entry("s2", "m1", MigrationDbContextTables.MatterPacket, Permissions.Access_Level, "Change_Security", "u1", MigrationDbContextTables.UserPacket));

		await InjectAsync(IMigrationEngineActions.InvokeAgent<MatterPermissionAgent>());

		// Only s1 took the workspace id; the one POST adds JDOE alone as a user, so the failed
		// entry sent nothing.
		Assert.Equal([("s1", "LIB!7"), ("s2", "")], await ResultsAsync());
		var (Path, Body) = Sent();
		Assert.Contains("LIB!7", Path);
		Assert.Equal("""{"Add":[{"Id":"JDOE","UserOrGroup":"user","AccessLevel":"full_access"}]}""", Body);
		// The unknown level fails its entry with an error that names the value.
		using var Context = Store.Connect();
		var Failed = (await Context.DbSet<SecurityPacket>().ToListAsync()).Single(x => x.Id == "s2");
		Assert.Contains("Change_Security", $"{Failed.Error.Subject} {Failed.Error.Description}");
	}

	[Fact]
	public async Task Inject_MatterDefaultSecurity_SetsItOnTheWorkspace()
	{
		// The participant here is typed by the User table rather than UserPacket, and the value
		// Workspace goes unchanged into the defaultsecurity field set on workspace LIB!7.
		await FillStoreAsync(
			Entry("s1", "m1", MigrationDbContextTables.MatterPacket, Permissions.Default_Security, "Workspace", "American_Warrior_Api_Id", MigrationDbContextTables.User));

		var Log = await InjectAsync(IMigrationEngineActions.InvokeAgent<MatterDefaultSecurityAgent>());

		// Any log entry at warning level or above fails the test, with its template and error
		// shown in the message.
		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		Assert.Equal([("s1", "LIB!7")], await ResultsAsync());
		var (Path, Body) = Sent();
		Assert.Contains("_workspaceLIB!7", Path);
		Assert.Equal("""{"this":{"defaultsecurity":"Workspace"}}""", Body);
	}

	[Fact]
	public async Task Inject_FolderDefaultSecurity_SetsItOnTheFolderForTheSignedInUsersEntryOnly()
	{
		// Both entries carry the same value but name different participants, and ADMIN is the user
		// signed in by the answers in InjectAsync.
		await FillStoreAsync(
			Entry("s1", "f1", MigrationDbContextTables.DocumentFolderPacket, Permissions.Default_Security, "Default_Security_Editor", "ADMIN", MigrationDbContextTables.UserPacket),
			Entry("s2", "f1", MigrationDbContextTables.DocumentFolderPacket, Permissions.Default_Security, "Default_Security_Editor", "OTHER", MigrationDbContextTables.UserPacket));

		var Log = await InjectAsync(IMigrationEngineActions.InvokeAgent<DocumentFolderDefaultSecurityAgent>());

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		// Only ADMIN's entry s1 is applied and OTHER's keeps an empty result; the value
		// Default_Security_Editor is sent as Editor.
		Assert.Equal([("s1", "FOLDER1"), ("s2", "")], await ResultsAsync());
		var (Path, Body) = Sent();
		Assert.Contains("_folderFOLDER1", Path);
		Assert.Equal("""{"this":{"defaultsecurity":"Editor"}}""", Body);
	}

	[Fact]
	public async Task Inject_FolderAccessLevels_GrantsTheGroupOnTheFolder()
	{
		// The participant is group g1, migrated as STAFF, so the grant is sent as a group grant,
		// and the raw level Edit goes out as edit.
		await FillStoreAsync(
			Entry("s1", "f1", MigrationDbContextTables.DocumentFolderPacket, Permissions.Access_Level, "Edit", "g1", MigrationDbContextTables.UserCategoryPacket));

		var Log = await InjectAsync(IMigrationEngineActions.InvokeAgent<DocumentFolderPermissionAgent>());

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		Assert.Equal([("s1", "FOLDER1")], await ResultsAsync());
		var (Path, Body) = Sent();
		Assert.Contains("_folderFOLDER1", Path);
		Assert.Equal("""{"Add":[{"Id":"STAFF","UserOrGroup":"group","AccessLevel":"edit"}]}""", Body);
	}

	[Fact]
	public async Task Inject_DocumentDefaultSecurity_SetsItOnTheDocument()
	{
		// Here the participant id and type are both the quoted string '@', and the value comes
		// from the Permisssion_Collaborator member; the document's default security is then set to
		// Collaborator.
		await FillStoreAsync(
			Entry("s1", "d1", MigrationDbContextTables.DocumentFilePacket, Permissions.Default_Security, Permissions.Permisssion_Collaborator, "'@'", "'@'"));

		var Log = await InjectAsync(IMigrationEngineActions.InvokeAgent<DocumentFileDefaultSecurityAgent>());

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		Assert.Equal([("s1", "DOC1")], await ResultsAsync());
		var (Path, Body) = Sent();
		Assert.Contains("_documentDOC1", Path);
		Assert.Equal("""{"this":{"defaultsecurity":"Collaborator"}}""", Body);
	}

	[Fact]
	public async Task Inject_DocumentAccessLevels_GrantsTheUserOnTheDocumentAndSkipsAnEntryAlreadyDone()
	{
		// s2 is given the document's id before it is stored, so the agent treats it as done: it
		// keeps DOC1, its Read level is never sent, and s1's Write is the only grant.
		var Done = Entry("s2", "d1", MigrationDbContextTables.DocumentFilePacket, Permissions.Access_Level, "Read", "u1", MigrationDbContextTables.UserPacket);
		Done.Result.Id = "DOC1";
		await FillStoreAsync(
			Entry("s1", "d1", MigrationDbContextTables.DocumentFilePacket, Permissions.Access_Level, "Write", "u1", MigrationDbContextTables.UserPacket),
			Done);

		var Log = await InjectAsync(IMigrationEngineActions.InvokeAgent<DocumentFilePermissionAgent>());

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		Assert.Equal([("s1", "DOC1"), ("s2", "DOC1")], await ResultsAsync());
		var (Path, Body) = Sent();
		Assert.Contains("_documentDOC1", Path);
		Assert.Equal("""{"Add":[{"Id":"JDOE","UserOrGroup":"user","AccessLevel":"write"}]}""", Body);
	}
}
