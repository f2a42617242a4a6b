using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.CenterBase;
using CenterAgents = UniversalMigrator.Extract.CenterBase.Agents;
using CenterLocalizer = UniversalMigrator.Extract.CenterBase.Localizer;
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

	private CenterOptions Options(CenterService Service) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [new CenterClient(Service)] },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	private Task<List<object>> ExtractAsync(CenterOptions Options, IMigrationEngineAction Agent) => EngineRun.RunAsync(Options, new CenterLocalizer(), Store, new RunLog(),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
		IMigrationEnginePhases.Create(Agent));

	[Fact]
	public async Task Extract_TheContacts_MakesAContactPerInstanceWithItsNameAndKind()
	{
		var Service = new CenterService
		{
			Definitions = { [3] = "Contact" },
			Fields =
			{
				[3] = """
					[{"FieldId":"f-first","ItemType":1000389,"ObjectType":3,"Label":"First Name","DataType":"Text"},
					{"FieldId":"f-last","ItemType":1000390,"ObjectType":3,"Label":"Last Name","DataType":"Text"},
					{"FieldId":"f-name","ItemType":1026,"ObjectType":3,"Label":"Name","DataType":"Text"},
					{"FieldId":"f-type","ItemType":1001807,"ObjectType":3,"Label":"Category","DataType":"SingleSelect"}]
					""",
			},
			Instances =
			{
				[3] = """
					[{"ObjectId":"C1","ObjectType":3,"Name":"Ann Lee","Fields":[{"FieldId":"f-first","DataValue":"Ann"},{"FieldId":"f-last","DataValue":"Lee"},{"FieldId":"f-type","DataValue":"Person"}]},
					{"ObjectId":"C2","ObjectType":3,"Name":"Acme","Fields":[{"FieldId":"f-name","DataValue":"Acme Ltd"}]}]
					""",
			},
		};

		await ExtractAsync(Options(Service) with { Include_Contact = new() { Include = true } }, IMigrationEngineActions.InvokeAgent<CenterAgents.ContactAgent>());

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.LastName, x.Final.FullName));
		// The type "Person" makes a person; without a type and with fewer than two name parts the
		// instance is a company.
		Assert.Equal([("C1", ContactPacketKind.Person, "Ann", "Lee", ""), ("C2", ContactPacketKind.Company, "", "", "Acme Ltd")], Contacts);
	}

	[Fact]
	public async Task Extract_TheAttachments_MakesAFileUnderItsMatter_WithItsDownloadedVersionAndNote()
	{
		var Service = new CenterService
		{
			Definitions = { [17] = "Attachment" },
			Fields =
			{
				[17] = """
					[{"FieldId":"f-name","ItemType":1026,"ObjectType":17,"Label":"Description","DataType":"Text"},
					{"FieldId":"f-matter","ItemType":1000239,"ObjectType":17,"Label":"Matter","DataType":"Text"},
					{"FieldId":"f-path","ItemType":1413,"ObjectType":17,"Label":"ExtraPath","DataType":"Text"},
					{"FieldId":"f-type","ItemType":1000247,"ObjectType":17,"Label":"Type","DataType":"Text"}]
					""",
			},
			Instances =
			{
				[17] = """
					[{"ObjectId":"A1","ObjectType":17,"Fields":[{"FieldId":"f-name","DataValue":"Will.pdf"},{"FieldId":"f-matter","DataValue":"M1"},{"FieldId":"f-path","DataValue":"Estate/Drafts"},{"FieldId":"f-type","DataValue":"signed copy"}]}]
					""",
			},
			Files = { ["A1"] = "the will" },
		};

		await ExtractAsync(Options(Service) with
		{
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
			Include_DocumentFileVersionNote = new() { Include = true },
		}, IMigrationEngineActions.InvokeAgent<CenterAgents.AttachmentDocumentFileAgent>());

		using var Context = Store.Connect();
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("A1", "Will", "pdf", "/Estate/Drafts/", "M1"), (File.Id, File.Final.File.Name, File.Final.File.Extension, File.Final.Folder.RelativePath, File.Final.Parent.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("A1", "the will"), (Version.Final.DocumentFile.Id, System.IO.File.ReadAllText(Version.Final.Content.FromPath)));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("signed copy", "A1", MigrationDbContextTables.DocumentFileVersionPacket), (Note.Final.Description.Text, Note.Final.Parent.Id, Note.Final.Parent.Type));
	}

	[Fact]
	public async Task Extract_TheFileSystem_MakesFoldersAndFilesUnderTheObjectTheyHangFrom()
	{
		var Service = new CenterService
		{
			Folders =
			{
				[""] = """{"Data":[{"Id":"ops/matter/M1","Parent":"ops/matter","ObjectId":"M1","Type":"Directory","Value":"Lease"}]}""",
				["ops/matter/M1"] = """{"Data":[{"Id":"ops/matter/M1/Drafts","Parent":"ops/matter/M1","Type":"Directory","Value":"Drafts"}]}""",
				["ops/matter/M1/Drafts"] = """{"Data":[{"Id":"F1","Parent":"ops/matter/M1/Drafts","Type":"Attachment","Value":"Lease draft.pdf","Size":5,"Version":2}]}""",
			},
			Files = { ["F1"] = "draft" },
		};

		await ExtractAsync(Options(Service) with
		{
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
		}, IMigrationEngineActions.InvokeAgent<CenterAgents.DocumentFileAgent>());

		using var Context = Store.Connect();
		// The matter's own folder is the matter; the folder below it is a document folder of it.
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("/Drafts/", "M1", MigrationDbContextTables.MatterPacket), (Folder.Final.Folder.RelativePath, Folder.Final.Parent.Id, Folder.Final.Parent.Type));
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("F1", "Lease draft", "pdf", "/Drafts/", "M1"), (File.Id, File.Final.File.Name, File.Final.File.Extension, File.Final.Folder.RelativePath, File.Final.Parent.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("F1", "2", "draft"), (Version.Final.DocumentFile.Id, Version.Final.ReferenceCode, System.IO.File.ReadAllText(Version.Final.Content.FromPath)));
	}

	[Fact]
	public async Task Extract_TheCommunications_MakesTheEmail_ItsParticipants_AndItsMessageFile()
	{
		var Service = new CenterService
		{
			Definitions = { [16] = "Communication" },
			Fields =
			{
				[16] = """
					[{"FieldId":"f-subject","ItemType":1633,"ObjectType":16,"Label":"Subject","DataType":"Text"},
					{"FieldId":"f-from-name","ItemType":1602,"ObjectType":16,"Label":"From Name","DataType":"Text"},
					{"FieldId":"f-from","ItemType":1603,"ObjectType":16,"Label":"From Address","DataType":"Text"},
					{"FieldId":"f-to","ItemType":1605,"ObjectType":16,"Label":"To","DataType":"Text"},
					{"FieldId":"f-body","ItemType":1610,"ObjectType":16,"Label":"Body (Text)","DataType":"Text"},
					{"FieldId":"f-matter","ItemType":1000960,"ObjectType":16,"Label":"Matter ID","DataType":"Text"}]
					""",
			},
			Instances =
			{
				[16] = """
					[{"ObjectId":"E1","ObjectType":16,"Fields":[{"FieldId":"f-subject","DataValue":"Hello"},{"FieldId":"f-from-name","DataValue":"Ann Lee"},{"FieldId":"f-from","DataValue":"ann@lee.test"},
					{"FieldId":"f-to","DataValue":"Cy Dow[cy@dow.test]; bo@x.test"},{"FieldId":"f-body","DataValue":"Hi Cy"},{"FieldId":"f-matter","DataValue":"M1"}]}]
					""",
			},
			Files =
			{
				["Communications/Download.ashx"] = """{"Success":true,"Url":"files/e1.msg"}""",
				["files/e1.msg"] = "the message",
			},
		};

		await ExtractAsync(Options(Service) with
		{
			Include_Communication = new() { Include = true },
			Include_CommunicationParticipatingEmailAddress = new() { Include = true },
			Include_CommunicationRelatedContact = new() { Include = true },
			Include_CommunicationRelatedMatter = new() { Include = true },
			Include_CommunicationRelatedDocumentFile = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
		}, IMigrationEngineActions.InvokeAgent<CenterAgents.CommunicationAgent>());

		using var Context = Store.Connect();
		var Email = Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		Assert.Equal(("E1", "Hello", "Hi Cy"), (Email.Id, Email.Final.Subject, Email.Final.Body.Text));
		// The sender from its two fields; each recipient "Name[address]" or an address alone.
		var Participants = (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Role, x.Final.Participant.Name, x.Final.Participant.Email));
		Assert.Equal([(CommunicationParticipatingPacketRole.From, "Ann Lee", "ann@lee.test"), (CommunicationParticipatingPacketRole.To, "Cy Dow", "cy@dow.test"), (CommunicationParticipatingPacketRole.To, "", "bo@x.test")], Participants);
		// No contact is named, so the e-mail is related to its matter alone.
		var Related = Assert.Single(await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("M1", MigrationDbContextTables.MatterPacket), (Related.Final.RelatedTo.Id, Related.Final.RelatedTo.Type));
		// The message file hangs under the matter and is linked to the e-mail.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Hello", "msg", "M1"), (File.Final.File.Name, File.Final.File.Extension, File.Final.Parent.Id));
		var Link = Assert.Single(await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync());
		Assert.Equal(("E1", File.Id), (Link.Final.Communication.Id, Link.Final.DocumentFile.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal("the message", System.IO.File.ReadAllText(Version.Final.Content.FromPath));
	}
}
