using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Extract.PeltaVik;
using UniversalMigrator.Extract.PeltaVik.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Folder;
using PeltaVikLocalizer = UniversalMigrator.Extract.PeltaVik.Localizer;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;

namespace UniversalMigrator.Tests.Extract.PeltaVik;

/// <summary>
/// The PeltaVik extractor: CSV exports of users, clients and matters, document categories, document
/// versions and folder attributes into the store, through the engine's phases.
/// </summary>
public sealed class ExtractPeltaVikTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Directory.CreateTempSubdirectory("extract-peltavik-").FullName;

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

	[Fact]
	public async Task Extract_TheExports_MakesUsersClientsMattersCategoriesDocumentsAndMissingRecords()
	{
		var Options = EngineRun.EveryInclude(new MigrationEngineOptions
		{
			Include_UserCsv_FullPath = new() { Enabled = true, Value = Csv("users.csv", "user_guid,display_name,email,Disabled", "U1,John Doe,jd@example.com,false", "U2,Old Hand,oh@example.com,true") },
			Include_UserCsv_Config = new() { Enabled = true, Value = new() },
			// Matter M1 of client C1 is listed twice.
			Include_ClientMatterCsv_FullPath = new() { Enabled = true, Value = Csv("clients.csv", "i_client_id,s_sortname,i_mtr_id,s_shortdiscr,s_mtrtype", "C1,Acme Ltd,M1,Lease,Property", "C1,Acme Ltd,M1,Lease again,Property", "C2,Bob Ray,M2,Sale,") },
			Include_ClientMatterCsv_Config = new() { Enabled = true, Value = new() },
			Include_DocumentCategoryCsv_FullPath = new() { Enabled = true, Value = Csv("categories.csv", "Catergory1_Id,Catergory1_Description,Doc_Category2,Cat2_Description", "CORR,Correspondence,LET,Letters", "CORR,Correspondence,MEM,Memos") },
			Include_DocumentCategoryCsv_Config = new() { Enabled = true, Value = new() },
			// D1 in two versions under C1-M1; D2 of a client, matter and category that the other
			// exports lack; D3 filed only under a matter.
			Include_DocumentFileVersionCsv_FullPath = new()
			{
				Enabled = true,
				Value = Csv("versions.csv",
					"Nev,CurrentGekoppeldeDocFilePathFull,DocumentReferentieCode,DocumentNaam,DocumentExtensieCode,CurrentGekoppeldeDocFileFullVersionNumber,CurrentGekoppeldeDocFileTsc,CurrentGekoppeldeDocFileTsm,ZaakCode,AktieCode,DocumentTypeCode1,DocumentTypeCode2,Auteur,Typist,Opmerking",
					@"D1,\\srv\d1v2.docx,R1,Lease draft,docx,2,2024-01-03T10:00:00+00:00,2024-01-04T10:00:00+00:00,C1,M1,CORR,LET,U1,U1,second|take",
					@"D1,\\srv\d1v1.docx,R1,Lease draft,docx,1,2024-01-01T10:00:00+00:00,2024-01-02T10:00:00+00:00,C1,M1,CORR,LET,U1,U1,",
					@"D2,\\srv\d2.pdf,R2,Deed,pdf,1,2024-02-01T10:00:00+00:00,2024-02-01T10:00:00+00:00,C3,M9,WILL,,U2,U2,",
					@"D3,\\srv\d3.pdf,R3,Memo,pdf,1,2024-02-01T10:00:00+00:00,2024-02-01T10:00:00+00:00,,M9,,,U1,U1,"),
			},
			Include_DocumentFileVersionCsv_Config = new() { Enabled = true, Value = new() },
			// D1 lies in Drafts, below Leases, below the workspace root, which gives no folder.
			Include_DocumentFileAttributeCsv_FullPath = new()
			{
				Enabled = true,
				Value = Csv("attributes.csv", "AT_ID,AT_DESC,AT_PARENT,AT_LOC,ATTNO,SUBNO",
					"D1,Lease draft,,[F2],C1,M1", "F2,Drafts,[F1],,C1,M1", "F1,Leases,[ROOT1],,C1,M1", "ROOT1,Workspace,,,C1,M1"),
			},
			Include_DocumentFileAttributeCsv_Config = new() { Enabled = true, Value = new() },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal((PacketStatus.Active, "John", "Doe"), (Users["U1"].Status, Users["U1"].FirstName, Users["U1"].LastName));
		Assert.Equal(PacketStatus.Deleted, Users["U2"].Status);

		// One contact per client; C3 is synthesized from the versions; D3's blank client makes none.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.FullName);
		Assert.Equal(["C1", "C2", "C3"], Contacts.Keys.Order());
		Assert.Equal("Acme Ltd", Contacts["C1"]);

		// The repeated matter is kept under a new id, with an error naming both; C3-M9 and M9 are synthesized.
		var Matters = await Context.DbSet<MatterPacket>().ToListAsync();
		Assert.Equal(["C1-M1", "C1-M1", "C2-M2", "C3-M9", "M9"], Matters.Select(x => x.Final.ReferenceCode).Order());
		var Error = Assert.Single(await Context.DbSet<ErrorPacket>().ToListAsync());
		Assert.Equal("C1-M1", Error.Final.Parent.Id);
		Assert.Equal("Lease again", Matters.Single(x => x.Id == Error.Final.Child.Id).Final.Description);
		Assert.Equal("C3", Matters.Single(x => x.Id == "C3-M9").Final.ClientContact.Id);

		// A matter's type is its practice area.
		Assert.Equal(["Property"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Id));
		Assert.Equal(["Property", "Property", "", "", ""], Matters.OrderBy(x => x.Final.ReferenceCode).ThenBy(x => x.Id).Select(x => x.Final.PracticeArea.Id));

		// Each pair of category codes is a category; the versions' WILL is synthesized.
		var Categories = (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([(Frame.AggregateId("CORR", "LET"), "Correspondence,Letters"), (Frame.AggregateId("CORR", "MEM"), "Correspondence,Memos")], Categories.Where(x => x.Key.StartsWith("CORR")).Select(x => (x.Key, x.Value.Subject)).Order());
		var Category = Categories[Frame.AggregateId("CORR", "LET")];

		// A document takes its first version's creation and its last version's folder and parent.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal(["D1", "D2", "D3"], Files.Keys.Order());
		Assert.Equal(("Lease draft", "docx", "/Leases/Drafts/", "C1-M1", Category.Id), (Files["D1"].File.Name, Files["D1"].File.Extension, Files["D1"].Folder.RelativePath, Files["D1"].Parent.Id, Files["D1"].DocumentCategory.Id));
		Assert.Equal(new DateTimeOffset(2024, 1, 1, 10, 0, 0, TimeSpan.Zero), Files["D1"].Created.At);
		Assert.Equal(("C3-M9", FolderNames.EmptyFolderName), (Files["D2"].Parent.Id, Files["D2"].Folder.RelativePath));
		Assert.Contains(Files["D2"].DocumentCategory.Id, Categories.Keys);

		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Where(x => x.Final.DocumentFile.Id == "D1").OrderBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([("1", @"\\srv\d1v1.docx"), ("2", @"\\srv\d1v2.docx")], Versions.Select(x => (x.Final.ReferenceCode, x.Final.Content.FromPath)));

		// Only the version with a comment gets a note; a pipe in it is a line break.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal((Versions[1].Id, $"second{Environment.NewLine}take"), (Note.Final.Parent.Id, Note.Final.Description.Text));
	}

	[Fact]
	public async Task ColumnHeaders_OfAnExport_AreReturnedByPosition()
	{
		var Options = new MigrationEngineOptions
		{
			Include_ClientMatterCsv_FullPath = new() { Enabled = true, Value = Csv("clients.csv", "i_client_id,s_sortname,i_mtr_id", "C1,Acme Ltd,M1") },
			Return_ClientMatterCsv_ColumnHeaders = new() { Include = true },
		};

		var Results = await EngineRun.RunAsync(Options, Store, new RunLog());

		var Header = Assert.Single(Results.OfType<ColumnHeaderAgentResults>()).Header;
		Assert.Equal(["i_client_id", "s_sortname", "i_mtr_id"], Header.IndexToHeaders.OrderBy(x => x.Key).Select(x => x.Value));
	}
}
