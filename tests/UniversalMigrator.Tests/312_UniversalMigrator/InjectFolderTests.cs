/*
 * Runs the folder injector end to end against a fresh temporary folder and checks both the files
 * on disk and what the store records afterwards. Each test seeds the store, either through
 * FillStoreAsync or through a folder extraction, then runs the engine via InjectAsync with options
 * from Options. It then reads the written files back through paths built by Human. The store and
 * target folder belong to one test instance and are removed in Dispose, so no test sees another's
 * files.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Tests.Extract.Folder;
using ExtractOptions = UniversalMigrator.Extract.Folder.MigrationEngineOptions;
using FolderOptions = UniversalMigrator.Inject.Folder.MigrationEngineOptions;
using LicenseEngine = UniversalMigrator.Licensing.LicenseEngine;

namespace UniversalMigrator.Tests.Inject.Folder;

/// <summary>
/// The folder injector: a store's contacts, matters and documents written into a folder through the
/// path templates, as the engine joins its agents.
/// </summary>
public sealed class InjectFolderTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new class instance for each test, so every test gets its own empty store.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// CreateTempSubdirectory makes a new, empty, uniquely named folder, which lets the licence
	/// test assert that nothing at all was written.
	/// </summary>
	private readonly string Target = Directory.CreateTempSubdirectory("inject-folder-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		// The recursive delete also removes every folder and file the injector created beneath the
		// target.
		Directory.Delete(Target, true);
	}

	/// <summary>
	/// With no templates passed, the option stays null and the engine's own default templates
	/// apply. With one or more, they are copied into the value in the given order, which is the
	/// order the injector tries them.
	/// </summary>
	private FolderOptions Options(params string[] DocumentTemplates) => EngineRun.EveryInclude(new FolderOptions
	{
		Data_Insert = new() { Enabled = true },
		Include_DocumentContent_HumanPath = new() { Enabled = true, Value = Target },
		Target_Path_Document_Templates = DocumentTemplates.Length > 0 ? new() { Enabled = true, Value = [.. DocumentTemplates] } : null,
	});

	/// <summary>
	/// Ann Lee's matter M-1 "Lease" holds "lease.pdf" (two versions) in its folder "Drafts" and
	/// "notes.txt" at its root; Acme's matter M-2 "Sale" holds "deed.docx" in "Signed"; one document
	/// names a matter that the store does not hold.
	/// </summary>
	private async Task FillStoreAsync()
	{
		using var Context = Store.Connect();
		// These polymorphic ids let folders and documents name a matter as their parent; "m9" for
		// d4 is never added, so that document points at a matter the store lacks.
		var Lease = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket);
		var Sale = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket);
		Context.AddRange(
			new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
			new Frame<ContactPacket> { Original = new() { Id = "c2", Kind = ContactPacketKind.Company, FullName = "Acme" } }.Create(),
			new Frame<MatterPacket> { Original = new() { Id = "m1", ReferenceCode = "M-1", Subject = "Lease", ClientContact = { Id = "c1" } } }.Create(),
			new Frame<MatterPacket> { Original = new() { Id = "m2", ReferenceCode = "M-2", Subject = "Sale", ClientContact = { Id = "c2" } } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f1", Parent = Lease, Folder = { RelativePath = "/Drafts/" } } }.Create(),
			new Frame<DocumentFolderPacket> { Original = new() { Id = "f2", Parent = Sale, Folder = { RelativePath = "/Signed/" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d1", Parent = Lease, Folder = { RelativePath = "/Drafts/" }, File = { Name = "lease", Extension = "pdf" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d2", Parent = Lease, Folder = { RelativePath = "/" }, File = { Name = "notes", Extension = "txt" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d3", Parent = Sale, Folder = { RelativePath = "/Signed/" }, File = { Name = "deed", Extension = "docx" } } }.Create(),
			new Frame<DocumentFilePacket> { Original = new() { Id = "d4", Parent = PolymorphicIds.From("m9", MigrationDbContextTables.MatterPacket), Folder = { RelativePath = "/" }, File = { Name = "stray", Extension = "txt" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v1", DocumentFile = { Id = "d1" }, Content = { FromText = "the draft lease" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v2", DocumentFile = { Id = "d1" }, Content = { FromText = "the lease" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v3", DocumentFile = { Id = "d2" }, Content = { FromText = "the notes" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v4", DocumentFile = { Id = "d3" }, Content = { FromText = "the deed" } } }.Create(),
			new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v5", DocumentFile = { Id = "d4" }, Content = { FromText = "stray" } } }.Create());
		// The seeded rows must be committed before the engine runs, because the engine reads them
		// from the store rather than from this context.
		await Context.SaveChangesAsync();
	}

	/// <summary>
	/// The returned items are ignored by the tests, which check the disk and the stored frames
	/// instead.
	/// </summary>
	private Task<List<object>> InjectAsync(FolderOptions Options) => EngineRun.RunAsync(Options, Store, new RunLog());

	/// <summary>
	/// Joins the target, the fixed "__DOCS_FOR_HUMANS" root and the parts with the platform
	/// separator, so Human("Signed", "deed.docx") gives Target/__DOCS_FOR_HUMANS/Signed/deed.docx.
	/// </summary>
	private string Human(params string[] Parts) => Path.Combine([Target, "__DOCS_FOR_HUMANS", .. Parts]);

	[Fact]
	public async Task Run_WithoutLicence_IsRefused_AndWritesNothing()
	{
		var Log = new RunLog();

		// The `with` copy swaps in a bare LicenseEngine, and InvokeAsync is called directly so
		// that every yielded item and log entry of the refused run can be inspected.
		var Items = await (Options() with { License_Engine = new LicenseEngine() }).InvokeAsync(Log, new CancellationTokenSource().Token).ToListAsync();

		Assert.Empty(Items);
		Assert.Contains(Log.Entries, x => x.Template == "Your license does not allow usage of this feature.");
		// The target started empty, so any entry here would mean the refused run still wrote
		// something.
		Assert.Empty(Directory.EnumerateFileSystemEntries(Target));
	}

	[Fact]
	public async Task Inject_WritesTheDocuments_WhereTheDefaultTemplatesPutThem()
	{
		await FillStoreAsync();

		await InjectAsync(Options());

		// Contact: "{Contact_FullName}\[ContactDocs]"; matter: "{Contact_FullName}\{Matter_ReferenceCode},{Matter_Subject}";
		// document: the matter's path, its folder, then "{Document_Name}" and the extension; of two
		// versions, the later one is the file.
		Assert.True(Directory.Exists(Human("Lee, Ann", "[ContactDocs]")));
		Assert.True(Directory.Exists(Human("Acme", "[ContactDocs]")));
		Assert.Equal("the lease", File.ReadAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "lease.pdf")));
		Assert.Equal("the notes", File.ReadAllText(Human("Lee, Ann", "M-1,Lease", "notes.txt")));
		Assert.Equal("the deed", File.ReadAllText(Human("Acme", "M-2,Sale", "Signed", "deed.docx")));
		// A matter that the store does not hold leaves its fields unknown.
		Assert.Equal("stray", File.ReadAllText(Human("[unknown]", "[unknown],[unknown]", "stray.txt")));
		// A fresh context reads what the engine saved, not anything cached from the seeding
		// context.
		using var Context = Store.Connect();
		var Documents = await Context.DbSet<DocumentFilePacket>().ToDictionaryAsync(x => x.Id);
		// A written document's result id is the full path of the file it became.
		Assert.Equal(Human("Acme", "M-2,Sale", "Signed", "deed.docx"), Documents["d3"].Result.Id);
	}

	[Fact]
	public async Task DocumentTemplates_NameTheFile_InTheirOrder()
	{
		await FillStoreAsync();
		// Pre-creating a file at the first template's path makes that name taken before the run.
		Directory.CreateDirectory(Human("Lee, Ann", "M-1,Lease", "Drafts"));
		File.WriteAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "lease.pdf"), "older");

		await InjectAsync(Options("{Document_Name}", "{Document_ReferenceCode}-{Document_Name}-{Document_Id}"));

		// The first template's name is taken, so the second one names the file.
		Assert.Equal("older", File.ReadAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "lease.pdf")));
		// The second template fills the absent reference code with "[unknown]", the name with
		// "lease" and the id with "d1", then the extension is appended: "[unknown]-lease-d1.pdf".
		Assert.Equal("the lease", File.ReadAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "[unknown]-lease-d1.pdf")));
	}

	[Fact]
	public async Task AllTemplatesTaken_NumbersTheFile_PastTheTakenNumbers()
	{
		await FillStoreAsync();
		Directory.CreateDirectory(Human("Lee, Ann", "M-1,Lease", "Drafts"));
		File.WriteAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "lease.pdf"), "older");
		// Both the plain name and its first numbered form are occupied, so the numbering must skip
		// past _1.
		File.WriteAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "lease_1.pdf"), "older 1");

		await InjectAsync(Options("{Document_Name}"));

		// The only template's name and its first number are taken, so the next number names the file.
		Assert.Equal("older 1", File.ReadAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "lease_1.pdf")));
		// After "lease.pdf" and "lease_1.pdf" are found taken, the suffix counts on to _2 while
		// the extension stays last.
		Assert.Equal("the lease", File.ReadAllText(Human("Lee, Ann", "M-1,Lease", "Drafts", "lease_2.pdf")));
	}

	[Fact]
	public async Task FolderExtract_ThenInject_GivesEachFileItsOwnName()
	{
		// A separate source folder holds the extraction's input and is deleted in the finally
		// block even if an assertion fails.
		var Source = Directory.CreateTempSubdirectory("extract-folder-").FullName;
		try
		{
			File.WriteAllText(Path.Combine(Source, "Bob Ray - Will.txt"), "the will");
			File.WriteAllText(Path.Combine(Source, "Ann Lee - Lease.pdf"), "the lease");
			var Extract = new ExtractOptions
			{
				Include_DocumentContent_RootPath = new() { Enabled = true, Value = Source },
				TreeExtractor = ExtractFolderTests.ClientMatterFiles,
			};
			// The extraction writes into the same Store, so the injection that follows reads
			// exactly what the tree extractor produced.
			await EngineRun.RunAsync(Extract, Store, new RunLog());

			await InjectAsync(Options());

			// The extracted client name comes out as "last, first" under the default contact
			// template. The matter carries no reference code, so that slot is "[unknown]", and the
			// file keeps its original name.
			Assert.Equal("the will", File.ReadAllText(Human("Ray, Bob", "[unknown],Will", "Bob Ray - Will.txt")));
			Assert.Equal("the lease", File.ReadAllText(Human("Lee, Ann", "[unknown],Lease", "Ann Lee - Lease.pdf")));
		}
		finally
		{
			Directory.Delete(Source, true);
		}
	}

	[Fact]
	public async Task UnknownField_InATemplate_FailsTheDocument()
	{
		await FillStoreAsync();

		// No document token named Document_Title exists, so filling this template fails for every
		// document.
		await InjectAsync(Options("{Document_Title}"));

		// The document's frame keeps the error; its folder holds no file.
		using var Context = Store.Connect();
		var Document = await Context.DbSet<DocumentFilePacket>().SingleAsync(x => x.Id == "d1");
		// The failure is kept on the frame, with the exception type name in ReferenceCode and its
		// message in Subject.
		Assert.Equal(("KeyNotFoundException", "The token 'Document_Title' has no value."), (Document.Error.ReferenceCode, Document.Error.Subject));
		// EnumerateFiles throws on a missing directory, so this also shows that the matter's
		// Drafts folder was still created; only the file is absent.
		Assert.Empty(Directory.EnumerateFiles(Human("Lee, Ann", "M-1,Lease", "Drafts")));
	}
}
