using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Box.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Box;
using UniversalMigrator.Tests.Folder;
using BoxLocalizer = UniversalMigrator.Extract.Box.Localizer;
using BoxOptions = UniversalMigrator.Extract.Box.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Box;

/// <summary>
/// The Box extractor: the enterprise's users and groups, its metadata templates, and a chosen folder's
/// tree, against a local service that answers like Box.
/// </summary>
public sealed class ExtractBoxTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly BoxService Service = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-box-").FullName;

	public ExtractBoxTests()
	{
		Service.Answers["GET /2.0/users/me"] = """{"type":"user","id":"11","name":"Ann Lee","login":"ann@example.com"}""";
		Service.Answers["GET /2.0/metadata_templates/global"] = """{"entries":[]}""";
		Service.Answers["GET /2.0/metadata_templates/enterprise"] = """
			{"entries":[{"id":"T1","templateKey":"contract","displayName":"Contract","fields":[
			{"id":"F1","key":"party","type":"string","displayName":"Party"},
			{"id":"F2","key":"tags","type":"multiSelect","displayName":"Tags","options":[{"id":"O1","key":"a"},{"id":"O2","key":"b"}]},
			{"id":"F3","key":"signed","type":"date","displayName":"Signed","hidden":true}]}]}
			""";
	}

	public void Dispose()
	{
		Service.Dispose();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private BoxOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [Service.Client()] },
		Include_Folders = new() { Enabled = true, Value = ImmutableArray.Create("100") },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	private Task<List<object>> ExtractAsync(BoxOptions Options, params IMigrationEngineAction[] Agents) => EngineRun.RunAsync(Options, new BoxLocalizer(), Store, new RunLog(),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(Agents));

	[Fact]
	public async Task Extract_TheDirectory_MakesUsersGroupsAndMemberships()
	{
		Service.Answers["GET /2.0/users"] = """
			{"entries":[
			{"type":"user","id":"11","name":"Ann Lee","login":"ann@example.com","status":"active","job_title":"Partner"},
			{"type":"user","id":"12","name":"Bob Ray","login":"bob@example.com","status":"inactive"}]}
			""";
		Service.Answers["GET /2.0/groups"] = """{"entries":[{"type":"group","id":"G1","name":"Partners","description":"All partners"}]}""";
		Service.Answers["GET /2.0/groups/G1/memberships"] = """{"entries":[{"type":"group_membership","id":"M1","user":{"id":"11"},"group":{"id":"G1"}}]}""";

		await ExtractAsync(Options() with
		{
			Include_User = new() { Include = true },
			Include_UserCategory = new() { Include = true },
			Include_UserCategoryParticipatingUser = new() { Include = true },
		}, IMigrationEngineActions.InvokeAgent<UserAgent>(), IMigrationEngineActions.InvokeAgent<GroupAgent>(), IMigrationEngineActions.InvokeAgent<GroupMembershipAgent>());

		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Title, x.Final.Status));
		// Only an active account stays active.
		Assert.Equal([("11", "Ann", "Lee", "ann@example.com", "Partner", PacketStatus.Active), ("12", "Bob", "Ray", "bob@example.com", "", PacketStatus.Archived)], Users);
		var Group = Assert.Single(await Context.DbSet<UserCategoryPacket>().ToListAsync());
		Assert.Equal(("G1", "Partners", "All partners"), (Group.Id, Group.Final.Subject, Group.Final.Description));
		var Membership = Assert.Single(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("G1", "11", MigrationDbContextTables.UserPacket), (Membership.Final.UserCategory.Id, Membership.Final.Participant.Id, Membership.Final.Participant.Type));
	}

	[Fact]
	public async Task Extract_TheTemplates_MakeFieldsOfTheirKindAndChoices_ForFiles()
	{
		await ExtractAsync(Options() with
		{
			Include_DocumentFileCustomFieldCategory = new() { Include = true },
			Include_DocumentFileCustomFieldDefinition = new() { Include = true },
			Include_DocumentFileCustomFieldPreset = new() { Include = true },
		}, IMigrationEngineActions.InvokeAgent<CustomFieldDefinitionAgent>());

		using var Context = Store.Connect();
		var File = MigrationDbContextTables.DocumentFilePacket;
		var Category = Assert.Single(await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync());
		Assert.Equal((UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateId(File, "T1"), "contract", "Contract", File), (Category.Id, Category.Final.ReferenceCode, Category.Final.Subject, Category.Final.Parent.Type));
		// A multiple choice names the choices' table as its kind and takes many values; a date is a
		// date; a hidden field stays hidden. Only the file half is asked for, so no folder fields.
		var Fields = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Kind, x.Final.Cardinality, x.Final.Visibility));
		Assert.Equal([
			(UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateFieldId(File, "F1"), "party", CustomFieldDefinitionPacketKind.TextLine, CustomFieldDefinitionPacketCardinality.OneValue, CustomFieldDefinitionPacketVisibility.Visible),
			(UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateFieldId(File, "F3"), "signed", CustomFieldDefinitionPacketKind.DateTime, CustomFieldDefinitionPacketCardinality.OneValue, CustomFieldDefinitionPacketVisibility.Hidden),
			(UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateFieldId(File, "F2"), "tags", MigrationDbContextTables.CustomFieldPresetPacket, CustomFieldDefinitionPacketCardinality.ManyValues, CustomFieldDefinitionPacketVisibility.Visible)], Fields);
		var Choices = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Final.CustomFieldDefinition.Id));
		Assert.Equal([("a", UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateFieldId(File, "F2")), ("b", UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateFieldId(File, "F2"))], Choices);
	}

	[Fact]
	public async Task Extract_TheChosenFolder_MakesItsFoldersFilesVersionsNotesAndFieldValues()
	{
		Service.Answers["GET /2.0/folders/100"] = """{"type":"folder","id":"100","name":"Legal"}""";
		Service.Answers["GET /2.0/folders/100/items"] = """{"entries":[{"type":"folder","id":"200","name":"Cases"}]}""";
		Service.Answers["GET /2.0/folders/200"] = """{"type":"folder","id":"200","name":"Cases","created_at":"2024-01-02T03:04:05+00:00","created_by":{"type":"user","id":"11"}}""";
		Service.Answers["GET /2.0/folders/200/items"] = """
			{"entries":[{"type":"file","id":"300","name":"Lease.pdf","extension":"pdf","comment_count":1,"file_version":{"type":"file_version","id":"V2"},
			"created_at":"2024-01-01T00:00:00+00:00","modified_at":"2024-02-01T00:00:00+00:00","modified_by":{"type":"user","id":"11"}}]}
			""";
		Service.Answers["GET /2.0/files/300/versions"] = """{"entries":[{"type":"file_version","id":"V1","modified_at":"2024-01-01T00:00:00+00:00"}]}""";
		Service.Answers["GET /2.0/files/300/content"] = "lease v2";
		Service.Answers["GET /2.0/files/300/content?version=V1"] = "lease v1";
		Service.Answers["GET /2.0/files/300/comments"] = """{"entries":[{"type":"comment","id":"C1","message":"Signed copy","created_at":"2024-02-02T00:00:00+00:00","created_by":{"type":"user","id":"11"}}]}""";
		Service.Answers["GET /2.0/files/300/metadata"] = """{"entries":[{"$template":"contract","$scope":"enterprise_1","party":"Ann Lee","tags":["a","b"]}]}""";

		await ExtractAsync(Options() with
		{
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = true } },
			Include_DocumentFileNote = new() { Include = true },
			Include_DocumentFileCustomFieldValue = new() { Include = true },
		}, IMigrationEngineActions.InvokeAgent<DocumentFileAgent>());

		using var Context = Store.Connect();
		// The chosen folder is the root; what lies under it keeps its place.
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("/Cases/", "11"), (Folder.Final.Folder.RelativePath, Folder.Final.Created.By.Id));
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Lease", "pdf", "/Cases/"), (File.Final.File.Name, File.Final.File.Extension, File.Final.Folder.RelativePath));
		// The current version comes from the file, the earlier one from its listing; each holds
		// its own content.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.Date).ToList();
		Assert.All(Versions, x => Assert.Equal(File.Id, x.Final.DocumentFile.Id));
		Assert.Equal(["lease v1", "lease v2"], Versions.Select(x => System.IO.File.ReadAllText(x.Final.Content.FromPath)));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal((File.Id, MigrationDbContextTables.DocumentFilePacket, "Signed copy"), (Note.Final.Parent.Id, Note.Final.Parent.Type, Note.Final.Description.Text));
		// A multiple choice gives one value for each choice, against the template's field.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).OrderBy(x => x.Final.CustomFieldDefinition.Id, StringComparer.Ordinal).ThenBy(x => x.Final.Value, StringComparer.Ordinal).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value));
		var FileField = (string Id) => UniversalMigrator.Extract.Box.Agents.AgentExtensions.GetMetadataTemplateFieldId(MigrationDbContextTables.DocumentFilePacket, Id);
		Assert.Equal([(File.Id, FileField("F1"), "Ann Lee"), (File.Id, FileField("F2"), "a"), (File.Id, FileField("F2"), "b")], Values);
	}
}
