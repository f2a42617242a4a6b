/*
 * Runs the folder extractor over a temporary folder tree and checks what the throwaway store holds
 * afterwards. Each test class instance gets its own store and source folder from the field
 * initialisers, and Dispose removes both. Options sets the document root to a given path, installs
 * ClientMatterFiles, and passes the result through EngineRun.EveryInclude. The tests then hand
 * those options, the store and a RunLog to EngineRun.RunAsync, or enumerate InvokeAsync directly
 * when the yielded items themselves are checked. The three cases are a refused run without a
 * licence, a full tree of nested files and folders, and a root folder that does not exist.
 */
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using LicenseEngine = UniversalMigrator.Licensing.LicenseEngine;
using FolderOptions = UniversalMigrator.Extract.Folder.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.Folder;

/// <summary>
/// The folder extractor: a folder tree into the store, as the engine joins its agent.
/// </summary>
public sealed class ExtractFolderTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new instance of the class for each test, so every test starts with an empty
	/// store and no rows are shared.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A unique temporary directory serves as the source root. It always exists, even in the
	/// missing-folder test, which points at a child of it instead.
	/// </summary>
	private readonly string Source = Directory.CreateTempSubdirectory("extract-folder-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		// The delete is recursive because the tree test leaves nested folders and files under
		// Source.
		Directory.Delete(Source, true);
	}

	/// <summary>
	/// Files named "Contact - Matter.ext" make their contact and matter and hang under the matter;
	/// folders keep the module's default.
	/// </summary>
	internal static TreeExtractor ClientMatterFiles { get; } = TreeExtractors.Empty with
	{
		DefaultFile = new()
		{
			Actions = ExtractorActions.Create([
				ExtractorActions.SetField(StringFieldName.Contact_Name, StringValueSources.FromRegex(new Regex("^(?<Value>.+?) - "), StringValueSources.Path_Name)),
				ExtractorActions.SetField(StringFieldName.Matter_Name, StringValueSources.FromRegex(new Regex(" - (?<Value>[^.]+)"), StringValueSources.Path_Name)),
				.. ExtractorActions.CreateClientMatter(),
				ExtractorActions.SetField(StringFieldName.Document_Id, StringValueSources.Full_Hash),
				.. ExtractorActions.CreateDocumentFile()]),
		},
	};

	/// <summary>
	/// The root path is enabled with whatever path the caller passes, so the missing-folder test
	/// can aim it at a folder that is never created.
	/// </summary>
	private FolderOptions Options(string SourcePath) => EngineRun.EveryInclude(new FolderOptions
	{
		Include_DocumentContent_RootPath = new() { Enabled = true, Value = SourcePath },
		TreeExtractor = ClientMatterFiles,
	});

	[Fact]
	public async Task Run_WithoutLicence_IsRefused_AndCreatesNothing()
	{
		// The log is checked afterwards for the refusal message, so it has to outlive the run.
		var Log = new RunLog();

		// The options get a fresh LicenseEngine, the store's connection as the project database,
		// and a request to create the project. InvokeAsync is enumerated directly so the test can
		// assert that not a single item is yielded.
		var Items = await (Options(Source) with { License_Engine = new LicenseEngine(), Project_Database = Store.Connection, Project_Create = new() { Include = true } }).InvokeAsync(Log, new CancellationTokenSource().Token).ToListAsync();

		Assert.Empty(Items);
		Assert.Contains(Log.Entries, x => x.Template == "Your license does not allow usage of this feature.");
		// The store's file is absent afterwards, so the refusal happens before the project
		// database would be created.
		Assert.False(File.Exists(Store.FullPath));
	}

	[Fact]
	public async Task Extract_TheTree_MakesContactsMattersFoldersAndFiles()
	{
		// The tree has folders at two depths plus one empty folder, so the folder packets can be
		// checked for nesting and for a folder with no files.
		Directory.CreateDirectory(Path.Combine(Source, "Clients", "Archive"));
		Directory.CreateDirectory(Path.Combine(Source, "Empty"));
		// Every file name follows the "Contact - Matter.ext" pattern. For "X - Lease.pdf", the
		// lazy contact regex takes the text before the first " - ", giving "X". The matter regex
		// takes the text after " - " up to the first dot, giving "Lease".
		File.WriteAllText(Path.Combine(Source, "Clients", "Ann Lee - Lease.pdf"), "lease");
		File.WriteAllText(Path.Combine(Source, "Clients", "Archive", "John Smith - Sale.docx"), "sale");
		// This file sits directly in the root, so its folder path is "/".
		File.WriteAllText(Path.Combine(Source, "Bob Ray - Will.txt"), "will");

		await EngineRun.RunAsync(Options(Source), Store, new RunLog());

		using var Context = Store.Connect();
		// One contact comes from each file's leading name. The names are ordered in the query so
		// the check does not depend on insertion order.
		Assert.Equal(["Ann Lee", "Bob Ray", "John Smith"], await Context.DbSet<ContactPacket>().Select(x => x.Final.FullName).OrderBy(x => x).ToListAsync());
		// Each matter is paired with its client contact's id, and here that id equals the
		// contact's full name.
		Assert.Equal([("Lease", "Ann Lee"), ("Sale", "John Smith"), ("Will", "Bob Ray")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.ClientContact.Id)).Order());
		// Only folders below the root become folder packets, with relative paths bounded by
		// slashes. The empty folder is kept, and the root itself is not listed.
		Assert.Equal(["/Clients/", "/Clients/Archive/", "/Empty/"], await Context.DbSet<DocumentFolderPacket>().Select(x => x.Final.Folder.RelativePath).OrderBy(x => x).ToListAsync());

		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Final.File.Name).ToList();
		// A known document type's name stands whole; a two-piece name whose extension is in the
		// signature list has its extension kept apart from the name, as the store joins them.
		Assert.Equal([("Ann Lee - Lease.pdf", "", "Lease", "/Clients/"), ("Bob Ray - Will", "txt", "Will", "/"), ("John Smith - Sale.docx", "", "Sale", "/Clients/Archive/")],
			Files.Select(x => (x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Folder.RelativePath)));
		// Each file's content is its one version.
		var Versions = await Context.DbSet<DocumentFileVersionPacket>().ToListAsync();
		// The sorted file ids and the sorted version owners match one for one, so every file has
		// exactly one version.
		Assert.Equal(Files.Select(x => x.Id).Order(), Versions.Select(x => x.Final.DocumentFile.Id).Order());
		// The version's content points at the file's original path under Source.
		Assert.Contains(Versions, x => x.Final.Content.FromPath == Path.Combine(Source, "Clients", "Ann Lee - Lease.pdf"));
	}

	[Fact]
	public async Task MissingSourceFolder_IsLogged_AndExtractsNothing()
	{
		var Log = new RunLog();

		// The predicate passed to RunAsync matches DirectoryNotFoundException, the same error the
		// log is then checked for.
		await EngineRun.RunAsync(Options(Path.Combine(Source, "missing")), Store, Log, x => x is DirectoryNotFoundException);

		Assert.Contains(Log.Entries, x => x.Error is DirectoryNotFoundException);
		using var Context = Store.Connect();
		// The store can still be opened, but it holds no file packets.
		Assert.Empty(await Context.DbSet<DocumentFilePacket>().ToListAsync());
	}
}
