using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.CenterBase;
using CenterOptions = UniversalMigrator.Extract.CenterBase.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.CenterBase;

/// <summary>
/// The extractor against an in-memory service: the contacts of the service's contact definition,
/// read through their fields; the attachments, the file system's folders and files, and the
/// communications, whose content is downloaded into the cache path.
/// </summary>
public sealed class ExtractCenterBaseTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("center-cache-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private static readonly CenterService Service = new()
	{
		// Every definition the extractor resolves by name is listed (a kind without a definition of
		// its name takes the one with the most matching fields); only contacts, time entries, task
		// entries, attachments and communications have instances.
		Definitions =
		{
			[1] = "User", [2] = "EventEntry", [3] = "Contact", [4] = "User Contact", [14] = "Note", [16] = "Communication", [17] = "Attachment",
			[30] = "Invoice", [31] = "Activity Category", [32] = "Activity", [1001] = "Matter", [1010] = "Potential New Client",
		},
		Fields =
		{
			[3] = """
				[{"FieldId":"f-first","ItemType":1000389,"ObjectType":3,"Label":"First Name","DataType":"Text"},
				{"FieldId":"f-last","ItemType":1000390,"ObjectType":3,"Label":"Last Name","DataType":"Text"},
				{"FieldId":"f-name","ItemType":1026,"ObjectType":3,"Label":"Name","DataType":"Text"},
				{"FieldId":"f-type","ItemType":1001807,"ObjectType":3,"Label":"Category","DataType":"SingleSelect"},
				{"FieldId":"f-age","ItemType":5001,"ObjectType":3,"Label":"Age","DataType":"Number"}]
				""",
			[32] = """[{"FieldId":"f-class","ItemType":2,"ObjectType":32,"Label":"Name","DataType":"SingleSelect","DropDownValues":[{"Key":"Time","Value":"Time"}]}]""",
			[2] = """
				[{"FieldId":"f-class","ItemType":2,"ObjectType":2,"Label":"Custom Class","DataType":"SingleSelect","DropDownValues":[{"Key":"Tasks","Value":"Task"}]},
				{"FieldId":"f-done","ItemType":1245,"ObjectType":2,"Label":"Completion Status","DataType":"SingleSelect","DropDownValues":[{"Key":"Complete","Value":"Complete"}]}]
				""",
			[16] = """
				[{"FieldId":"f-subject","ItemType":1633,"ObjectType":16,"Label":"Subject","DataType":"Text"},
				{"FieldId":"f-from-name","ItemType":1602,"ObjectType":16,"Label":"From Name","DataType":"Text"},
				{"FieldId":"f-from","ItemType":1603,"ObjectType":16,"Label":"From Address","DataType":"Text"},
				{"FieldId":"f-to","ItemType":1605,"ObjectType":16,"Label":"To","DataType":"Text"},
				{"FieldId":"f-body","ItemType":1610,"ObjectType":16,"Label":"Body (Text)","DataType":"Text"},
				{"FieldId":"f-matter","ItemType":1000960,"ObjectType":16,"Label":"Matter ID","DataType":"Text"}]
				""",
			[17] = """
				[{"FieldId":"f-name","ItemType":1026,"ObjectType":17,"Label":"Description","DataType":"Text"},
				{"FieldId":"f-matter","ItemType":1000239,"ObjectType":17,"Label":"Matter","DataType":"Text"},
				{"FieldId":"f-path","ItemType":1413,"ObjectType":17,"Label":"ExtraPath","DataType":"Text"},
				{"FieldId":"f-type","ItemType":1000247,"ObjectType":17,"Label":"Type","DataType":"Text"}]
				""",
		},
		Instances =
		{
			// The second contact has no type and fewer than two name parts.
			[3] = """
				[{"ObjectId":"C1","ObjectType":3,"Name":"Ann Lee","Fields":[{"FieldId":"f-first","DataValue":"Ann"},{"FieldId":"f-last","DataValue":"Lee"},{"FieldId":"f-type","DataValue":"Person"}]},
				{"ObjectId":"C2","ObjectType":3,"Name":"Acme","Fields":[{"FieldId":"f-name","DataValue":"Acme Ltd"}]}]
				""",
			// A time entry without the non-billable field.
			[32] = """[{"ObjectId":"T1","ObjectType":32,"Fields":[{"FieldId":"f-class","DataValue":"Time"}]}]""",
			// A task with its completion status filled in.
			[2] = """[{"ObjectId":"K1","ObjectType":2,"Fields":[{"FieldId":"f-class","DataValue":"Tasks"},{"FieldId":"f-done","DataValue":"Complete"}]}]""",
			[16] = """
				[{"ObjectId":"E1","ObjectType":16,"Fields":[{"FieldId":"f-subject","DataValue":"Hello"},{"FieldId":"f-from-name","DataValue":"Ann Lee"},{"FieldId":"f-from","DataValue":"ann@lee.test"},
				{"FieldId":"f-to","DataValue":"Cy Dow[cy@dow.test]; bo@x.test"},{"FieldId":"f-body","DataValue":"Hi Cy"},{"FieldId":"f-matter","DataValue":"M1"}]},
				{"ObjectId":"E2","ObjectType":16,"Fields":[{"FieldId":"f-subject","DataValue":"Reply"},{"FieldId":"f-from-name","DataValue":"Cy Dow"},{"FieldId":"f-from","DataValue":"cy@dow.test"},
				{"FieldId":"f-to","DataValue":"ann@lee.test"},{"FieldId":"f-body","DataValue":"Hi Ann"},{"FieldId":"f-matter","DataValue":"M2"}]}]
				""",
			[17] = """
				[{"ObjectId":"A1","ObjectType":17,"Fields":[{"FieldId":"f-name","DataValue":"Will.pdf"},{"FieldId":"f-matter","DataValue":"M1"},{"FieldId":"f-path","DataValue":"Estate/Drafts"},{"FieldId":"f-type","DataValue":"signed copy"}]},
				{"ObjectId":"A2","ObjectType":17,"Fields":[{"FieldId":"f-name","DataValue":"Deed.txt"},{"FieldId":"f-matter","DataValue":"M2"}]}]
				""",
		},
		Folders =
		{
			[""] = """{"Data":[{"Id":"ops/matter/M1","Parent":"ops/matter","ObjectId":"M1","Type":"Directory","Value":"Lease"}]}""",
			["ops/matter/M1"] = """{"Data":[{"Id":"ops/matter/M1/Drafts","Parent":"ops/matter/M1","Type":"Directory","Value":"Drafts"},{"Id":"F2","Parent":"ops/matter/M1","Type":"Attachment","Value":"Notes.txt","Size":4,"Version":1}]}""",
			["ops/matter/M1/Drafts"] = """{"Data":[{"Id":"F1","Parent":"ops/matter/M1/Drafts","Type":"Attachment","Value":"Lease draft.pdf","Size":5,"Version":2}]}""",
		},
		Files =
		{
			["A1"] = "the will", ["A2"] = "the deed", ["F1"] = "draft", ["F2"] = "note",
			["Communications/Download.ashx"] = """{"Success":true,"Url":"files/e1.msg"}""",
			["files/e1.msg"] = "the message",
		},
	};

	private CenterOptions Options => EngineRun.EveryInclude(new CenterOptions
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [new CenterClient(Service)] },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_ContactsAttachmentsFileSystemAndCommunications()
	{
		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.LastName, x.Final.FullName));
		// The type "Person" makes a person; without a type and with fewer than two name parts the
		// instance is a company.
		Assert.Equal([("C1", ContactPacketKind.Person, "Ann", "Lee", ""), ("C2", ContactPacketKind.Company, "", "", "Acme Ltd")], Contacts);
		// A number field is a number definition; a time entry without the non-billable field is billable.
		Assert.Equal(CustomFieldDefinitionPacketKind.Number, Assert.Single(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync(), x => x.Final.Subject == "Age").Final.Kind);
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("T1", true), (Time.Id, Time.Final.IsBillable));
		// A task with a completion status is complete.
		var TaskEntry = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(("K1", TaskEntryPacketStage.Completed), (TaskEntry.Id, TaskEntry.Final.Stage));
		// Attachments and the file system's files hang under their matter, each with its downloaded
		// version (an attachment without a path lands in the blank folder); the matter's own folder
		// is the matter, the folder below it a document folder.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Where(x => x.Final.File.Extension != "msg").OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id));
		Assert.Equal([("A1", "Will", "pdf", "/Estate/Drafts/", "M1"), ("A2", "Deed", "txt", "/<BLANK>/", "M2"), ("F1", "Lease draft", "pdf", "/Drafts/", "M1"), ("F2", "Notes", "txt", "/", "M1")], Files);
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("/Drafts/", "M1", MigrationDbContextTables.MatterPacket), (Folder.Final.Folder.RelativePath, Folder.Final.Parent.Id, Folder.Final.Parent.Type));
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Final.DocumentFile.Id, x => File.ReadAllText(x.Final.Content.FromPath));
		Assert.Equal(["the will", "the deed", "draft", "note"], new[] { "A1", "A2", "F1", "F2" }.Select(x => Versions[x]));
		// Only the attachment with a type gets a note, under its version.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("signed copy", "A1", MigrationDbContextTables.DocumentFileVersionPacket), (Note.Final.Description.Text, Note.Final.Parent.Id, Note.Final.Parent.Type));
		// The e-mails with their sender and each recipient ("Name[address]" or an address alone),
		// related to their matter, each with its message file linked to it.
		Assert.Equal([("E1", "Hello", "Hi Cy"), ("E2", "Reply", "Hi Ann")], (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Body.Text)));
		var Participants = (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Communication.Id, x.Final.Role, x.Final.Participant.Name, x.Final.Participant.Email));
		Assert.Equal([("E1", CommunicationParticipatingPacketRole.From, "Ann Lee", "ann@lee.test"), ("E1", CommunicationParticipatingPacketRole.To, "Cy Dow", "cy@dow.test"), ("E1", CommunicationParticipatingPacketRole.To, "", "bo@x.test"),
			("E2", CommunicationParticipatingPacketRole.From, "Cy Dow", "cy@dow.test"), ("E2", CommunicationParticipatingPacketRole.To, "", "ann@lee.test")], Participants);
		Assert.Equal([("M1", MigrationDbContextTables.MatterPacket), ("M2", MigrationDbContextTables.MatterPacket)], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)).Order());
		var Messages = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Where(x => x.Final.File.Extension == "msg").ToDictionary(x => x.Id);
		Assert.Equal([("E1", "Hello", "M1"), ("E2", "Reply", "M2")], (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, Messages[x.Final.DocumentFile.Id].Final.File.Name, Messages[x.Final.DocumentFile.Id].Final.Parent.Id)).Order());
	}
}
