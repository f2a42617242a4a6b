using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Box.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Box;
using UniversalMigrator.Tests.Folder;
using BoxLocalizer = UniversalMigrator.Inject.Box.Localizer;
using BoxOptions = UniversalMigrator.Inject.Box.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Inject.Box;

/// <summary>
/// The Box injector: a store's users, groups, memberships, folders and documents written into a local
/// service that answers like Box.
/// </summary>
public sealed class InjectBoxTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly BoxService Service = new();

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
	}

	/// <summary>
	/// Ann Lee (active) in the group "Partners", and "lease.pdf" with two versions in the folder
	/// "Cases".
	/// </summary>
	private async Task FillStoreAsync()
	{
		using var Context = Store.Connect();
		await Context.EnsureCreatedAsync();
		Context.AddRange(
			new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "Ann", LastName = "Lee", Email = "ann@example.com", Status = PacketStatus.Active } }.Create(),
			new Frame<UserCategoryPacket> { Original = new() { Id = "g1", Subject = "Partners" } }.Create(),
			new Frame<UserCategoryParticipatingEntityPacket> { Original = new() { Id = "m1", UserCategory = { Id = "g1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket } } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f1", Folder = { RelativePath = "/Cases/" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d1", Folder = { RelativePath = "/Cases/" }, File = { Name = "lease", Extension = "pdf" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v1", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v1" }, Created = { At = DateTimeOffset.Parse("2024-01-01T00:00:00Z") } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v2", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v2" }, Created = { At = DateTimeOffset.Parse("2024-02-01T00:00:00Z") } } }.Create());
		await Context.SaveChangesAsync();
	}

	private BoxOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Authorization_ApiClients = new() { Enabled = true, Value = [Service.Client()] },
		Data_Insert = new() { Enabled = true },
		Include_User = new() { Include = true },
		Include_UserCategory = new() { Include = true },
		Include_UserCategoryParticipatingUser = new() { Include = true },
		Include_DocumentFolder = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
	};

	/// <summary>
	/// The injector's phases after the sign-in, in its order.
	/// </summary>
	private Task<List<object>> InjectAsync(BoxOptions Options) => EngineRun.RunAsync(Options, new BoxLocalizer(), Store, new RunLog(),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent_Archived>(), IMigrationEngineActions.InvokeAgent<GroupAgent>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UserAgent_Active>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<GroupMembershipAgent>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFolderAgent>(), IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

	[Fact]
	public async Task Inject_TheStore_MakesUsersGroupsMembershipsFoldersAndTheDocument()
	{
		await FillStoreAsync();
		Service.Answers["GET /2.0/users/me"] = """{"type":"user","id":"1","name":"Admin","login":"admin@example.com"}""";
		Service.Answers["GET /2.0/users"] = """{"entries":[]}""";
		Service.Answers["GET /2.0/groups"] = """{"entries":[]}""";
		Service.Answers["POST /2.0/users"] = """{"type":"user","id":"U1","name":"Ann Lee","login":"ann@example.com"}""";
		Service.Answers["POST /2.0/groups"] = """{"type":"group","id":"G1","name":"Partners"}""";
		Service.Answers["POST /2.0/group_memberships"] = """{"type":"group_membership","id":"GM1"}""";
		Service.Answers["POST /2.0/folders"] = """{"type":"folder","id":"F1","name":"Cases"}""";
		Service.Answers["GET /2.0/folders/F1"] = """{"type":"folder","id":"F1","name":"Cases"}""";
		Service.Answers["POST /2.0/files/content"] = """{"entries":[{"type":"file","id":"D1"}]}""";
		Service.Answers["POST /2.0/files/D1/content"] = """{"entries":[{"type":"file","id":"D1"}]}""";
		Service.Answers["PUT /2.0/files/D1"] = """{"type":"file","id":"D1","name":"lease.pdf"}""";

		await InjectAsync(Options());

		using var Context = Store.Connect();
		Assert.Equal("U1", (await Context.DbSet<UserPacket>().SingleAsync()).Result.Id);
		Assert.Equal("G1", (await Context.DbSet<UserCategoryPacket>().SingleAsync()).Result.Id);
		// The membership joins the user and the group by the ids Box gave them.
		var Membership = Assert.Single(Service.Calls, x => x.Call == "POST /2.0/group_memberships");
		Assert.Equal("""{"user":{"id":"U1"},"group":{"id":"G1"}}""", Membership.Body);
		// The first version makes the file in its folder, the next one is added to it, and only
		// then the file takes its name.
		var Documents = Service.Calls.Where(x => x.Call.Contains("/files/")).ToList();
		Assert.Equal(["POST /2.0/files/content", "POST /2.0/files/D1/content", "PUT /2.0/files/D1"], Documents.Select(x => x.Call));
		Assert.Contains("lease v1", Documents[0].Body);
		Assert.Contains("\"parent\":{\"id\":\"F1\"}", Documents[0].Body);
		Assert.Contains("lease v2", Documents[1].Body);
		Assert.Equal("""{"name":"lease.pdf"}""", Documents[2].Body);
		Assert.Equal("D1", (await Context.DbSet<DocumentFilePacket>().SingleAsync()).Result.Id);
	}
}
