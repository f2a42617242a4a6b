using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.Folder;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Utilities.LinkValidation.Agents;
using FolderOptions = UniversalMigrator.Extract.Folder.MigrationEngineOptions;
using LinkOptions = UniversalMigrator.Utilities.LinkValidation.MigrationEngineOptions;
using Tables = UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Tests.Utilities.LinkValidation;

/// <summary>
/// The link validation: every reference column of the store counted as empty, valid, broken or of
/// an unknown table, as the engine joins its agent.
/// </summary>
public sealed class LinkValidationTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Directory.CreateTempSubdirectory("link-validation-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Source, true);
	}

	private static Frame<TPacket> Frame<TPacket>(TPacket Packet) where TPacket : Packet, new() => new Frame<TPacket> { Original = Packet }.Create();

	private static NotePacket Note(string Id, string ParentId, string ParentType) => new() { Id = Id, Subject = Id, Parent = new() { Id = ParentId, Type = ParentType } };

	[Fact]
	public async Task Metrics_OverAnExtractedStore_CountUnsetAsEmpty_AndOnlyTheBreaksAsBroken()
	{
		// The store as the folder extract makes it: contacts, matters, folders, files and versions,
		// with the references that a folder does not give (practice area, stage, categories, who
		// made it, a folder's parent) written unset, as empty text.
		Directory.CreateDirectory(Path.Combine(Source, "Clients", "Archive"));
		Directory.CreateDirectory(Path.Combine(Source, "Empty"));
		File.WriteAllText(Path.Combine(Source, "Clients", "Ann Lee - Lease.pdf"), "lease");
		File.WriteAllText(Path.Combine(Source, "Clients", "Archive", "John Smith - Sale.docx"), "sale");
		File.WriteAllText(Path.Combine(Source, "Bob Ray - Will.txt"), "will");
		await EngineRun.RunAsync(EngineRun.EveryInclude(new FolderOptions
		{
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = Source },
			TreeExtractor = ExtractFolderTests.ClientMatterFiles,
		}), Store, new RunLog());

		// Good links (a matter with a known client, notes on a contact and on a matter), broken ones
		// (two matters with one unknown client, a note on an unknown contact, a file under an
		// unknown matter) and a parent type that names no table.
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Frame(new MatterPacket { Id = "m1", ClientContact = new() { Id = "Ann Lee" } }),
				Frame(new MatterPacket { Id = "m2", ClientContact = new() { Id = "c9" } }),
				Frame(new MatterPacket { Id = "m3", ClientContact = new() { Id = "c9" } }));
			Context.AddRange(
				Frame(Note("n1", "Ann Lee", Tables.ContactPacket)),
				Frame(Note("n2", "Lease", Tables.MatterPacket)),
				Frame(Note("n3", "c7", Tables.ContactPacket)),
				Frame(Note("n4", "x1", "Nowhere")));
			Context.Add(Frame(new DocumentFilePacket { Id = "d9", File = new() { Name = "Lost" }, Parent = new() { Id = "m9", Type = Tables.MatterPacket } }));
			await Context.SaveChangesAsync();
		}

		var Results = await EngineRun.RunAsync(EngineRun.EveryInclude(new LinkOptions()), Store, new RunLog());

		var Metrics = Assert.Single(Results.OfType<MetricResult>()).Metrics;
		// Every reference is one of empty, valid, broken or unknown.
		Assert.All(Metrics, x => Assert.Equal(x.Link_Count, x.Link_IsEmpty + x.Link_IsValid + x.Link_IsBroken + x.Link_IsUnknown));
		// The unset references are empty; an unset parent (no type) is in no figure.
		Assert.Equal([(Tables.DocumentFilePacket, "Final_DocumentCategory_Id", 4L), (Tables.DocumentFolderPacket, "Final_DocumentCategory_Id", 3L), (Tables.MatterPacket, "Final_MatterStage_Id", 6L), (Tables.MatterPacket, "Final_PracticeArea_Id", 6L)],
			Metrics.Where(x => x.Link_IsEmpty > 0).Select(x => (x.Source_Table, x.From_Column_Id, x.Link_IsEmpty)).Order());
		// Exactly the breaks are broken, each missing id once.
		Assert.Equal([(Tables.NotePacket, "Final_Parent_Id", Tables.ContactPacket, 1L, 1L), (Tables.DocumentFilePacket, "Final_Parent_Id", Tables.MatterPacket, 1L, 1L), (Tables.MatterPacket, "Final_ClientContact_Id", Tables.ContactPacket, 2L, 1L)],
			Metrics.Where(x => x.Link_IsBroken > 0).Select(x => (x.Source_Table, x.From_Column_Id, x.To_Table, x.Link_IsBroken, x.Link_BrokenIds)).Order());
		// The one type that names no table is the one unknown.
		var Unknown = Assert.Single(Metrics, x => x.To_Table_IsUnknown || x.Link_IsUnknown > 0);
		Assert.Equal((Tables.NotePacket, "Final_Parent_Id", "Nowhere", 1L, 1L), (Unknown.Source_Table, Unknown.From_Column_Id, Unknown.To_Table, Unknown.Link_IsUnknown, Unknown.Link_UnknownIds));
		// The good links are valid.
		Assert.Equal([(Tables.NotePacket, "Final_Parent_Id", Tables.ContactPacket, 1L), (Tables.NotePacket, "Final_Parent_Id", Tables.MatterPacket, 1L), (Tables.DocumentFilePacket, "Final_Parent_Id", Tables.MatterPacket, 3L), (Tables.DocumentFileVersionPacket, "Final_DocumentFile_Id", Tables.DocumentFilePacket, 3L), (Tables.MatterPacket, "Final_ClientContact_Id", Tables.ContactPacket, 4L)],
			Metrics.Where(x => x.Link_IsValid > 0).Select(x => (x.Source_Table, x.From_Column_Id, x.To_Table, x.Link_IsValid)).Order());
	}
}
