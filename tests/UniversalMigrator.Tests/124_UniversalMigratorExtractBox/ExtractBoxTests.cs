/*
 * Runs the Box extractor end to end against the test BoxService and then reads back the packets
 * the run wrote into the TestStore. The service's Answers are keyed by method and path. The
 * constructor registers the answers every test relies on: the signed-in user and both metadata
 * template scopes. A test adds or overrides entries before calling EngineRun.RunAsync. The
 * assertions open a fresh context with Store.Connect and compare sorted tuples, so the order rows
 * were stored in does not matter.
 */
using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Box;
using UniversalMigrator.Tests.Folder;
using BoxOptions = UniversalMigrator.Extract.Box.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Box;

/// <summary>
/// The Box extractor: the enterprise's users and groups, its metadata templates, and a chosen folder's
/// tree, against a local service that answers like Box.
/// </summary>
public sealed class ExtractBoxTests : IDisposable
{
	/// <summary>
	/// Receives every packet the run produces; the assertions read it through Store.Connect.
	/// </summary>
	private readonly TestStore Store = new();
	private readonly BoxService Service = new();
	/// <summary>
	/// A new temporary directory for each test instance. Downloaded file contents are written here,
	/// and the version assertions read them back through Content.FromPath.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-box-").FullName;

	/// <summary>
	/// xUnit creates a new instance for each test, so these answers are registered afresh every
	/// time. The enterprise scope defines one template with three fields: a text field, a multiple
	/// choice with two options, and a hidden date.
	/// </summary>
	public ExtractBoxTests()
	{
		Service.Answers["GET /2.0/users/me"] = """{"type":"user","id":"11","name":"Ann Lee","login":"ann@example.com"}""";
		// Empty by default; Extract_EveryKind replaces it so that a second template is extracted.
		Service.Answers["GET /2.0/metadata_templates/global"] = """{"entries":[]}""";
		Service.Answers["GET /2.0/metadata_templates/enterprise"] = """
			{"entries":[{"id":"T1","templateKey":"contract","displayName":"Contract","fields":[
			{"id":"F1","key":"party","type":"string","displayName":"Party"},
			{"id":"F2","key":"tags","type":"multiSelect","displayName":"Tags","options":[{"id":"O1","key":"a"},{"id":"O2","key":"b"}]},
			{"id":"F3","key":"signed","type":"date","displayName":"Signed","hidden":true}]}]}
			""";
	}

	/// <summary>
	/// The service and the store are released first; then the cache directory is deleted
	/// recursively, together with any downloaded content.
	/// </summary>
	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Every include on over the chosen folder: the directory, both template scopes, and the folder's
	/// tree with its versions, comments and metadata.
	/// </summary>
	[Fact]
	public async Task Extract_EveryKind()
	{
		// The first user is active and has a job title. The second is inactive and has none, and
		// is expected back as Archived with an empty Title.
		Service.Answers["GET /2.0/users"] = """
			{"entries":[
			{"type":"user","id":"11","name":"Ann Lee","login":"ann@example.com","status":"active","job_title":"Partner"},
			{"type":"user","id":"12","name":"Bob Ray","login":"bob@example.com","status":"inactive"}]}
			""";
		// The second group has no description, which comes back as an empty string.
		Service.Answers["GET /2.0/groups"] = """{"entries":[{"type":"group","id":"G1","name":"Partners","description":"All partners"},{"type":"group","id":"G2","name":"Clerks"}]}""";
		// Each group's memberships are fetched separately, and each membership becomes one user
		// participating in that group.
		Service.Answers["GET /2.0/groups/G1/memberships"] = """{"entries":[{"type":"group_membership","id":"M1","user":{"id":"11"},"group":{"id":"G1"}}]}""";
		Service.Answers["GET /2.0/groups/G2/memberships"] = """{"entries":[{"type":"group_membership","id":"M2","user":{"id":"12"},"group":{"id":"G2"}}]}""";
		// Replaces the constructor's empty global list with one template holding a single text
		// field, giving two templates in all.
		Service.Answers["GET /2.0/metadata_templates/global"] = """{"entries":[{"id":"T2","templateKey":"properties","displayName":"Properties","fields":[{"id":"F4","key":"owner","type":"string","displayName":"Owner"}]}]}""";
		// Folder 100 is the chosen root. Its name becomes the drive's subject, and the root is not
		// stored as a folder.
		Service.Answers["GET /2.0/folders/100"] = """{"type":"folder","id":"100","name":"Legal"}""";
		// Both children are also fetched on their own, and that is where created_by comes from.
		Service.Answers["GET /2.0/folders/100/items"] = """{"entries":[{"type":"folder","id":"200","name":"Cases"},{"type":"folder","id":"201","name":"Deals"}]}""";
		Service.Answers["GET /2.0/folders/200"] = """{"type":"folder","id":"200","name":"Cases","created_at":"2024-01-02T03:04:05+00:00","created_by":{"type":"user","id":"11"}}""";
		Service.Answers["GET /2.0/folders/201"] = """{"type":"folder","id":"201","name":"Deals","created_by":{"type":"user","id":"12"}}""";
		// A comment_count of 1 makes the extractor ask for comments. file_version V2 is the
		// current version, whose content is fetched without a version query.
		Service.Answers["GET /2.0/folders/200/items"] = """
			{"entries":[{"type":"file","id":"300","name":"Lease.pdf","extension":"pdf","comment_count":1,"file_version":{"type":"file_version","id":"V2"},
			"created_at":"2024-01-01T00:00:00+00:00","modified_at":"2024-02-01T00:00:00+00:00","modified_by":{"type":"user","id":"11"}}]}
			""";
		// The second file has no comments, so they are not asked for.
		Service.Answers["GET /2.0/folders/201/items"] = """
			{"entries":[{"type":"file","id":"301","name":"Offer.docx","extension":"docx","comment_count":0,"file_version":{"type":"file_version","id":"V3"},"modified_at":"2024-03-01T00:00:00+00:00"}]}
			""";
		// The listing gives only the earlier version V1; the current one is not repeated here.
		Service.Answers["GET /2.0/files/300/versions"] = """{"entries":[{"type":"file_version","id":"V1","modified_at":"2024-01-01T00:00:00+00:00"}]}""";
		Service.Answers["GET /2.0/files/301/versions"] = """{"entries":[]}""";
		Service.Answers["GET /2.0/files/300/content"] = "lease v2";
		// The earlier version's content is fetched with its id as a query parameter. Its text
		// differs from the current one, so each version can be matched to its own content.
		Service.Answers["GET /2.0/files/300/content?version=V1"] = "lease v1";
		Service.Answers["GET /2.0/files/301/content"] = "offer";
		Service.Answers["GET /2.0/files/300/comments"] = """{"entries":[{"type":"comment","id":"C1","message":"Signed copy","created_at":"2024-02-02T00:00:00+00:00","created_by":{"type":"user","id":"11"}}]}""";
		// The multiSelect field carries two choices and so yields two values. The hidden date
		// field has no value here and yields none.
		Service.Answers["GET /2.0/files/300/metadata"] = """{"entries":[{"$template":"contract","$scope":"enterprise_1","party":"Ann Lee","tags":["a","b"]}]}""";
		// A template that is not defined gives no values.
		Service.Answers["GET /2.0/files/301/metadata"] = """{"entries":[{"$template":"gone","$scope":"enterprise_1","party":"Nobody"}]}""";
		// The root folder has no metadata, so it gets no values.
		Service.Answers["GET /2.0/folders/100/metadata"] = """{"entries":[]}""";
		Service.Answers["GET /2.0/folders/200/metadata"] = """{"entries":[{"$template":"properties","$scope":"global","owner":"Ann Lee"}]}""";
		Service.Answers["GET /2.0/folders/201/metadata"] = """{"entries":[{"$template":"properties","$scope":"global","owner":"Bob Ray"}]}""";

		// EveryInclude turns on every include. These options add the API client, limit the run to
		// folder 100 and set where content is cached.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new BoxOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Client()] },
			Include_Folders = new() { Enabled = true, Value = ImmutableArray.Create("100") },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		// The display name is split at its space into first and last name, and the rows are sorted
		// by Id.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Title, x.Final.Status));
		// Only an active account stays active.
		Assert.Equal([("11", "Ann", "Lee", "ann@example.com", "Partner", PacketStatus.Active), ("12", "Bob", "Ray", "bob@example.com", "", PacketStatus.Archived)], Users);
		Assert.Equal([("G1", "Partners", "All partners"), ("G2", "Clerks", "")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Description)).Order());
		// Each participant's Type names the users table, and the user ids come from the membership
		// entries.
		Assert.Equal([("G1", "11", MigrationDbContextTables.UserPacket), ("G2", "12", MigrationDbContextTables.UserPacket)],
			(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id, x.Final.Participant.Type)).Order());

		// Each template stands for files and for folders alike.
		var File = MigrationDbContextTables.DocumentFilePacket;
		var Folder = MigrationDbContextTables.DocumentFolderPacket;
		// Builds the definition id that is expected for a table tag and a Box field id. The same
		// Box field therefore has distinct ids on files and on folders.
		var Field = (string Tag, string Id) => UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateFieldId(Tag, Id);
		// Two templates times two tables gives four categories, each parented on the file table or
		// the folder table.
		Assert.Equal([("contract", "Contract", File), ("contract", "Contract", Folder), ("properties", "Properties", File), ("properties", "Properties", Folder)],
			(await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Subject, x.Final.Parent.Type)).Order());
		// A multiple choice names the choices' table as its kind and takes many values; a date is a
		// date; a hidden field stays hidden.
		var Fields = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Where(x => x.Final.Parent.Type == File).OrderBy(x => x.Final.ReferenceCode).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Kind, x.Final.Cardinality, x.Final.Visibility));
		Assert.Equal([
			(Field(File, "F4"), "owner", CustomFieldDefinitionPacketKind.TextLine, CustomFieldDefinitionPacketCardinality.OneValue, CustomFieldDefinitionPacketVisibility.Visible),
			(Field(File, "F1"), "party", CustomFieldDefinitionPacketKind.TextLine, CustomFieldDefinitionPacketCardinality.OneValue, CustomFieldDefinitionPacketVisibility.Visible),
			(Field(File, "F3"), "signed", CustomFieldDefinitionPacketKind.DateTime, CustomFieldDefinitionPacketCardinality.OneValue, CustomFieldDefinitionPacketVisibility.Hidden),
			(Field(File, "F2"), "tags", MigrationDbContextTables.CustomFieldPresetPacket, CustomFieldDefinitionPacketCardinality.ManyValues, CustomFieldDefinitionPacketVisibility.Visible)], Fields);
		// Four Box fields (three enterprise and one global), each defined once for files and once
		// for folders, gives eight. The tuple check above covers only the four on the file side.
		Assert.Equal(8, (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Count);
		// F2's two options, on each of the two tables, gives four presets.
		Assert.Equal([("a", Field(File, "F2")), ("a", Field(Folder, "F2")), ("b", Field(File, "F2")), ("b", Field(Folder, "F2"))],
			(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.CustomFieldDefinition.Id)).Order());

		// The chosen folder is the drive; what lies under it keeps its place.
		Assert.Equal(["Legal"], (await Context.DbSet<DocumentDrivePacket>().ToListAsync()).Select(x => x.Final.Subject));
		// Sorted by relative path, so index 0 is Cases and index 1 is Deals; the custom field
		// assertion at the end relies on these positions.
		var Folders = (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).OrderBy(x => x.Final.Folder.RelativePath).ToList();
		// The creator ids come from created_by on each folder's own fetch, not from the parent's
		// item listing.
		Assert.Equal([("/Cases/", "11"), ("/Deals/", "12")], Folders.Select(x => (x.Final.Folder.RelativePath, x.Final.Created.By.Id)));
		// Sorted by name, so index 0 is the PDF and index 1 is the DOCX; the version and note
		// checks rely on these positions.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Final.File.Name).ToList();
		// The entry name is split at its extension: "Lease.pdf" becomes "Lease" and "pdf". Each
		// file keeps the relative path of the folder it was listed in.
		Assert.Equal([("Lease", "pdf", "/Cases/"), ("Offer", "docx", "/Deals/")], Files.Select(x => (x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath)));
		// The current version comes from the file, the earlier one from its listing; each holds
		// its own content.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.Date).ToList();
		// V1's listed modified time is earlier than the file's own, and the second file's is the
		// latest, so sorting by date gives lease v1, lease v2, offer.
		Assert.Equal([(Files[0].Id, "lease v1"), (Files[0].Id, "lease v2"), (Files[1].Id, "offer")], Versions.Select(x => (x.Final.DocumentFile.Id, System.IO.File.ReadAllText(x.Final.Content.FromPath))));
		// Only file 300 had a nonzero comment_count, so exactly one note exists.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		// The note is parented on the file by its id and by the file table's tag.
		Assert.Equal((Files[0].Id, File, "Signed copy"), (Note.Final.Parent.Id, Note.Final.Parent.Type, Note.Final.Description.Text));
		// A multiple choice gives one value for each choice, against the template's field.
		Assert.Equal([(Folders[0].Id, Field(Folder, "F4"), "Ann Lee"), (Folders[1].Id, Field(Folder, "F4"), "Bob Ray"),
			(Files[0].Id, Field(File, "F1"), "Ann Lee"), (Files[0].Id, Field(File, "F2"), "a"), (Files[0].Id, Field(File, "F2"), "b")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());
	}
}
