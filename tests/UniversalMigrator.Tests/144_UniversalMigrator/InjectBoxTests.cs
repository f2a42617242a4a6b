using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Box;
using UniversalMigrator.Tests.Folder;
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
	/// Ann Lee (active), Bob Ray (archived), Di Fox (active, already in Box) and Cy Dow (no e-mail) in
	/// the groups "Partners" (new) and "Associates" (already in Box); "lease.pdf" with two versions
	/// in the folder "Cases", and "deed.docx" in its folder "Old".
	/// </summary>
	private async Task FillStoreAsync()
	{
		using var Context = Store.Connect();
		Context.AddRange(
			new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "Ann", LastName = "Lee", Email = "ann@example.com", Status = PacketStatus.Active } }.Create(),
			new Frame<UserPacket> { Original = new() { Id = "u2", FirstName = "Bob", LastName = "Ray", Email = "bob@example.com", Status = PacketStatus.Archived } }.Create(),
			new Frame<UserPacket> { Original = new() { Id = "u3", FirstName = "Cy", LastName = "Dow", Email = "", Status = PacketStatus.Active } }.Create(),
			new Frame<UserPacket> { Original = new() { Id = "u4", FirstName = "Di", LastName = "Fox", Email = "di@example.com", Status = PacketStatus.Active } }.Create(),
			new Frame<UserCategoryPacket> { Original = new() { Id = "g1", Subject = "Partners" } }.Create(),
			new Frame<UserCategoryPacket> { Original = new() { Id = "g2", Subject = "Associates" } }.Create(),
			new Frame<UserCategoryParticipatingEntityPacket> { Original = new() { Id = "m1", UserCategory = { Id = "g1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket } } }.Create(),
			new Frame<UserCategoryParticipatingEntityPacket> { Original = new() { Id = "m2", UserCategory = { Id = "g2" }, Participant = { Id = "u4", Type = MigrationDbContextTables.UserPacket } } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f1", Folder = { RelativePath = "/Cases/" } } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f2", Folder = { RelativePath = "/Cases/Old/" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d1", Folder = { RelativePath = "/Cases/" }, File = { Name = "lease", Extension = "pdf" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d2", Folder = { RelativePath = "/Cases/Old/" }, File = { Name = "deed", Extension = "docx" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v1", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v1" }, Created = { At = DateTimeOffset.Parse("2024-01-01T00:00:00Z") } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v2", DocumentFile = { Id = "d1" }, Content = { FromText = "lease v2" }, Created = { At = DateTimeOffset.Parse("2024-02-01T00:00:00Z") } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v3", DocumentFile = { Id = "d2" }, Content = { FromText = "the deed" }, Created = { At = DateTimeOffset.Parse("2024-03-01T00:00:00Z") } } }.Create());
		await Context.SaveChangesAsync();
	}

	private BoxOptions Options() => EngineRun.EveryInclude(new BoxOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [Service.Client()] },
		Data_Insert = new() { Enabled = true },
	});

	/// <summary>
	/// Box's answers: the signed-in user, the user and group already there, and each new item
	/// its id by its name.
	/// </summary>
	private string? Answer(string Call, string Body) => Call switch
	{
		"GET /2.0/users/me" => """{"type":"user","id":"1","name":"Admin","login":"admin@example.com"}""",
		"GET /2.0/users" => """{"entries":[{"type":"user","id":"U4","name":"Di Fox","login":"di@example.com"}]}""",
		"GET /2.0/groups" => """{"entries":[{"type":"group","id":"G2","name":"Associates"}]}""",
		"POST /2.0/users" => Body.Contains("ann@") ? """{"type":"user","id":"U1","name":"Ann Lee"}""" : """{"type":"user","id":"U2","name":"Bob Ray"}""",
		"PUT /2.0/users/U2" => """{"type":"user","id":"U2","name":"Bob Ray","status":"inactive"}""",
		"POST /2.0/groups" => """{"type":"group","id":"G1","name":"Partners"}""",
		"POST /2.0/group_memberships" => Body.Contains("\"G1\"") ? """{"type":"group_membership","id":"GM1"}""" : """{"type":"group_membership","id":"GM2"}""",
		"POST /2.0/folders" => Body.Contains("\"Cases\"") ? """{"type":"folder","id":"F1","name":"Cases"}""" : """{"type":"folder","id":"F2","name":"Old"}""",
		"GET /2.0/folders/F1" => """{"type":"folder","id":"F1","name":"Cases"}""",
		"GET /2.0/folders/F2" => """{"type":"folder","id":"F2","name":"Old"}""",
		"POST /2.0/files/content" => Body.Contains("lease") ? """{"entries":[{"type":"file","id":"D1"}]}""" : """{"entries":[{"type":"file","id":"D2"}]}""",
		"POST /2.0/files/D1/content" => """{"entries":[{"type":"file","id":"D1"}]}""",
		"PUT /2.0/files/D1" => """{"type":"file","id":"D1","name":"lease.pdf"}""",
		"PUT /2.0/files/D2" => """{"type":"file","id":"D2","name":"deed.docx"}""",
		_ => null,
	};

	[Fact]
	public async Task Inject_TheStore_MakesUsersGroupsMembershipsFoldersAndDocuments()
	{
		await FillStoreAsync();
		Service.Answer = Answer;

		await EngineRun.RunAsync(Options(), Store, new RunLog());

		using var Context = Store.Connect();
		// A user or group already in Box is found by its login or name; the archived user is made
		// inactive; a user without an e-mail is passed over.
		Assert.Equal([("u1", "U1"), ("u2", "U2"), ("u3", ""), ("u4", "U4")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id ?? "")).Order());
		Assert.Equal([("g1", "G1"), ("g2", "G2")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		var Calls = Service.Calls.Where(x => x.Call.StartsWith("GET") == false).ToList();
		// The archived users and the groups come first, then the active users.
		Assert.Equal(["POST /2.0/groups", "POST /2.0/users", "PUT /2.0/users/U2"], Calls.Take(3).Select(x => x.Call).Order());
		Assert.Equal("POST /2.0/users", Calls[3].Call);
		Assert.Contains("ann@example.com", Calls[3].Body);
		// The memberships join the users and the groups by the ids Box gave them.
		Assert.Equal(["""{"user":{"id":"U1"},"group":{"id":"G1"}}""", """{"user":{"id":"U4"},"group":{"id":"G2"}}"""], Calls.Where(x => x.Call == "POST /2.0/group_memberships").Select(x => x.Body).Order());
		Assert.Equal([("m1", "GM1"), ("m2", "GM2")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		Assert.Equal([("f1", "F1"), ("f2", "F2")], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		// The first version makes the file in its folder, the next one is added to it, and only
		// then the file takes its name.
		var Lease = Calls.Where(x => x.Call.Contains("/files/") && (x.Body.Contains("lease") || x.Call.Contains("D1"))).ToList();
		Assert.Equal(["POST /2.0/files/content", "POST /2.0/files/D1/content", "PUT /2.0/files/D1"], Lease.Select(x => x.Call));
		Assert.Contains("\"parent\":{\"id\":\"F1\"}", Lease[0].Body);
		Assert.Contains("lease v2", Lease[1].Body);
		Assert.Equal("""{"name":"lease.pdf"}""", Lease[2].Body);
		var Deed = Calls.Where(x => x.Call.Contains("/files/") && (x.Body.Contains("deed") || x.Call.Contains("D2"))).ToList();
		Assert.Equal(["POST /2.0/files/content", "PUT /2.0/files/D2"], Deed.Select(x => x.Call));
		Assert.Contains("\"parent\":{\"id\":\"F2\"}", Deed[0].Body);
		Assert.Equal([("d1", "D1"), ("d2", "D2")], (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
		Assert.Equal([("v1", "D1"), ("v2", "D1"), ("v3", "D2")], (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Id, x.Result.Id)).Order());
	}
}
