using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Extract.Worldox;
using UniversalMigrator.Extract.Worldox.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Folder;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;
using WorldoxLocalizer = UniversalMigrator.Extract.Worldox.Localizer;

namespace UniversalMigrator.Tests.Extract.Worldox;

/// <summary>
/// The Worldox extractor with every include on: CSV exports of contacts, matters, users, document
/// categories, custom field picklists and document versions (with a Worldox project file) into the
/// store, through the engine's phases.
/// </summary>
public sealed class ExtractWorldoxTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Directory.CreateTempSubdirectory("extract-worldox-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Source, true);
	}

	private string Csv(string Name, params string[] Lines)
	{
		var FullPath = Path.Combine(Source, Name);
		File.WriteAllLines(FullPath, Lines);
		return FullPath;
	}

	private MigrationEngineOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
	};

	[Fact]
	public async Task Extract_TheExports_MakesContactsMattersUsersCategoriesDocumentsCustomFieldsAndMissingRecords()
	{
		// A Worldox project (a .wdx file in INI form) lists the documents that it holds, by the end of their path.
		File.WriteAllLines(Path.Combine(Source, "case.wdx"), ["[FILES]", "C2/DEED.PDF=1"]);
		var Options = EngineRun.EveryInclude(new MigrationEngineOptions
		{
			Include_Contact_Source = new() { Enabled = true, Value = Csv("contacts.csv", "DocumentBase,Description,DocumentStatus", "C1,Ann Lee,A", "C1,Ann Lee Again,A", "C2,Bob Ray,A") },
			Include_Contact_Config = new(),
			Include_Matter_Source = new() { Enabled = true, Value = Csv("matters.csv", "Contact ID,Matter ID,Matter Desc,Status", "C1,M1,Lease,A", "C2,M2,Sale,X") },
			Include_Matter_Config = new(),
			Include_User_Source = new() { Enabled = true, Value = Csv("users.csv", "UsrCode,UsrName,UserRead,WorkMail,Inactive", "JD,John Doe,jdoe,jd@example.com,A", "MK,Mary King,mking,mk@example.com,I") },
			Include_User_Config = new(),
			Include_DocumentCategory1_Source = new() { Enabled = true, Value = Csv("category1.csv", "ID1,Description1_ftsCol,Status1_Leg", "CORR,Correspondence,A", "BILL,Billing,I") },
			Include_DocumentCategory1_Config = new(),
			Include_DocumentCategory2_Source = new() { Enabled = true, Value = Csv("category2.csv", "Category 1,Category 2,Description 2,Status 2", "CORR,LET,Letters,A", "CORR,MEM,Memos,A") },
			Include_DocumentCategory2_Config = new(),
			Include_DocumentFile_Source = new()
			{
				Enabled = true,
				// A document in two versions (the second in the ~VER folder) under matter M1; one of a
				// contact, matter, category and author that the other exports lack; a deed of C2 and
				// the project that lists it.
				Value = Csv("documents.csv",
					"DocID,Location,Description,Version,Time Created UNIX,Time Modified UNIX,CLI_MATTER1,CLI_MATTER2,DOC_TYPE1,DOC_TYPE2,Version Author,Version Typist,TYPIST,Parties,Comments",
					@"LEASE.DOC,\\srv\docs\C1\M1\Drafts,Lease draft,1,1700000000,1700000100,C1,M1,CORR,LET,JD,,jd,P1,first",
					@"LEASE.DOC,\\srv\docs\C1\M1\Drafts\~VER\2,Lease draft,2,1700000200,1700000300,C1,M1,CORR,LET,JD,MK,jd,P1,first v2: second",
					@"NOTE.TXT,\\srv\docs\C3\M3,,1,1700000000,1700000000,C3,M3,WILL,X,ZZ,,,P9,",
					@"DEED.PDF,\\srv\docs\C2,Deed,1,1700000000,1700000000,C2,,CORR,MEM,MK,,,,",
					$"case.wdx,{Source},Case file,1,1700000000,1700000000,C1,M1,,,JD,,,,"),
			},
			Include_DocumentFile_Config = new(),
			Include_CustomDefinition3_Name = "Typist",
			Include_CustomDefinition5_Name = "Parties",
			Include_CustomDefinition5_PicklistSource = new() { Enabled = true, Value = Csv("parties.csv", "CustomFieldDefinitionPicklist_Code,CustomFieldDefinitionPicklist_Description,CustomFieldDefinitionPicklist_Enabled", "P1,Landlord,A", "P2,Tenant,A") },
			Include_CustomDefinition_PicklistConfig1 = new(),
			Include_CustomDefinition_PicklistConfig2 = new(),
			Include_CustomDefinition_PicklistConfig3 = new(),
			Include_CustomDefinition_PicklistConfig4 = new(),
			Include_CustomDefinition_PicklistConfig5 = new(),
			Include_CustomDefinition_PicklistConfig6 = new(),
			Include_CustomDefinition_PicklistConfig7 = new(),
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// The repeated contact is kept under a new id, with an error naming both; C3 and its matter
		// M3, the author ZZ and the categories WILL and WILL,X are synthesized from the documents.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("C1", "Ann Lee"), ("C1,Duplicate,1", "Ann Lee Again"), ("C2", "Bob Ray"), ("C3", "C3")], Contacts.Select(x => (x.Key, x.Value.FullName)).Order());
		Assert.Equal(PacketStatus.Deleted, Contacts["C3"].Status);
		var Error = Assert.Single(await Context.DbSet<ErrorPacket>().ToListAsync());
		Assert.Equal(("C1", "C1,Duplicate,1"), (Error.Final.Parent.Id, Error.Final.Child.Id));

		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("C1,M1", "Lease", "C1", PacketStatus.Active), ("C2,M2", "Sale", "C2", PacketStatus.Inactive), ("C3,M3", "M3", "C3", PacketStatus.Deleted)],
			Matters.Select(x => (x.Key, x.Value.Description, x.Value.ClientContact.Id, x.Value.Status)).Order());

		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("JD", "John Doe", PacketStatus.Active), ("MK", "Mary King", PacketStatus.Inactive), ("ZZ", "ZZ", PacketStatus.Deleted)], Users.Select(x => (x.Key, x.Value.FullName, x.Value.Status)).Order());
		Assert.Equal("jd@example.com", Users["JD"].Email);

		var Categories = (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("BILL", "Billing", "", PacketStatus.Inactive), ("CORR", "Correspondence", "", PacketStatus.Active), ("CORR,LET", "Letters", "CORR", PacketStatus.Active), ("CORR,MEM", "Memos", "CORR", PacketStatus.Active), ("WILL", "WILL", "", PacketStatus.Deleted), ("WILL,X", "WILL,X", "WILL", PacketStatus.Deleted)],
			Categories.Select(x => (x.Key, x.Value.Subject, x.Value.ParentDocumentCategory.Id ?? "", x.Value.Status)).Order());

		// The description names the file, the DocID gives its extension and reference; the folder is
		// what lies below the contact and matter folders; a document without a matter hangs under
		// its contact. The project's listed deed comes again under the project's matter, in a
		// folder named after the project.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).ToDictionary(x => x.Final.ReferenceCode + "@" + x.Final.Parent.Id, x => x);
		Assert.Equal(["DEED@C1,M1", "DEED@C2", "LEASE@C1,M1", "NOTE@C3,M3"], Files.Keys.Order());
		var Lease = Files["LEASE@C1,M1"].Final;
		Assert.Equal(("Lease draft", "DOC", "/drafts/", "CORR,LET", "JD"), (Lease.File.Name, Lease.File.Extension, Lease.Folder.RelativePath, Lease.DocumentCategory.Id, Lease.Created.By.Id));
		Assert.Equal(("NOTE", "TXT", "WILL,X", "ZZ"), (Files["NOTE@C3,M3"].Final.File.Name, Files["NOTE@C3,M3"].Final.File.Extension, Files["NOTE@C3,M3"].Final.DocumentCategory.Id, Files["NOTE@C3,M3"].Final.Created.By.Id));
		Assert.Equal(("Deed", "PDF", "CORR,MEM"), (Files["DEED@C2"].Final.File.Name, Files["DEED@C2"].Final.File.Extension, Files["DEED@C2"].Final.DocumentCategory.Id));
		Assert.Equal("/_/Case file/", Files["DEED@C1,M1"].Final.Folder.RelativePath);

		// Each version hangs under its document, in order, with its path.
		var Versions = await Context.DbSet<DocumentFileVersionPacket>().ToListAsync();
		Assert.Equal([(1, @"\\srv\docs\C1\M1\Drafts/LEASE.DOC"), (2, @"\\srv\docs\C1\M1\Drafts\~VER\2/LEASE.DOC")],
			Versions.Where(x => x.Final.DocumentFile.Id == Files["LEASE@C1,M1"].Id).OrderBy(x => x.Final.DisplayOrder).Select(x => (x.Final.DisplayOrder, x.Final.Content.FromPath)));
		Assert.Equal(@"\\srv\docs\C2/DEED.PDF", Assert.Single(Versions, x => x.Final.DocumentFile.Id == Files["DEED@C1,M1"].Id).Final.Content.FromPath);
		Assert.Equal(5, Versions.Count);

		// A version's comment is a note on it, less the comment before it and a version prefix.
		var Notes = await Context.DbSet<NotePacket>().ToListAsync();
		Assert.Equal(["first", "second"], Notes.OrderBy(x => x.Final.Parent.Id).Select(x => x.Final.Description.Text));
		Assert.All(Notes, x => Assert.Contains(Versions, y => y.Id == x.Final.Parent.Id));

		// Field 5 has a picklist, P9 is synthesized for the note that uses it; field 3 is text.
		var Fields = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal(7, Fields.Count);
		Assert.Equal(("Parties", MigrationDbContextTables.CustomFieldPresetPacket), (Fields["Custom Definition,5"].Subject, Fields["Custom Definition,5"].Kind));
		Assert.Equal(("Typist", CustomFieldDefinitionPacketKind.TextLine), (Fields["Custom Definition,3"].Subject, Fields["Custom Definition,3"].Kind));
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		// The text field 3 also gets a synthesized option for its value, as the missing-option agent
		// takes every field alike.
		Assert.Equal(["Custom Definition,3,jd", "Custom Definition,5,P1", "Custom Definition,5,P2", "Custom Definition,5,P9"], Presets.Keys.Order());
		Assert.Equal(("Landlord", PacketStatus.Active), (Presets["Custom Definition,5,P1"].Subject, Presets["Custom Definition,5,P1"].Status));
		Assert.Equal(("P9", PacketStatus.Deleted), (Presets["Custom Definition,5,P9"].Subject, Presets["Custom Definition,5,P9"].Status));
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order().ToList();
		Assert.Equal([(Files["LEASE@C1,M1"].Id, "Custom Definition,3", "jd"), (Files["LEASE@C1,M1"].Id, "Custom Definition,5", "Custom Definition,5,P1"), (Files["NOTE@C3,M3"].Id, "Custom Definition,5", "Custom Definition,5,P9")], Values);
	}

	[Fact]
	public async Task ColumnHeaders_OfAnExport_AreReturnedByPosition()
	{
		var Options = this.Options() with
		{
			Include_Contact_Source = new() { Enabled = true, Value = Csv("contacts.csv", "DocumentBase,Description,DocumentStatus", "C1,Ann Lee,A") },
			Return_Contact_ColumnHeaders = new() { Include = true },
		};

		var Results = await EngineRun.RunAsync(Options, new WorldoxLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Contact_Header>()));

		var Header = Assert.Single(Results.OfType<ColumnHeaderAgentResults>()).Header;
		Assert.Equal(["DocumentBase", "Description", "DocumentStatus"], Header.IndexToHeaders.OrderBy(x => x.Key).Select(x => x.Value));
	}
}

