using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Utilities.FileDetector;

namespace UniversalMigrator.Tests.Utilities.FileDetector;

/// <summary>
/// The file detector through its engine's phases: the inspector looks at the chosen versions of
/// the project's document files and stores on each whether its content is there, its size and its
/// signatures, as deep as it is set.
/// </summary>
public sealed class FileDetectorTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Folder = Directory.CreateTempSubdirectory("filedetector-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Folder, true);
	}

	private string FilePath(string Name, string? Text)
	{
		var Result = Path.Combine(Folder, Name);
		if (Text is not null)
			File.WriteAllText(Result, Text);
		return Result;
	}

	private static Frame<DocumentFileVersionPacket> Version(string Id, string FileId, int Day, string Path) =>
		new Frame<DocumentFileVersionPacket> { Original = new() { Id = Id, DocumentFile = { Id = FileId }, Date = new DateTimeOffset(2024, 1, Day, 0, 0, 0, TimeSpan.Zero), Content = { FromPath = Path } } }.Create();

	/// <summary>
	/// With historical versions off, only the version an inject makes current is inspected: the
	/// highest display order, though the rows come in id order (10 before 9) and carry no dates.
	/// </summary>
	[Fact]
	public async Task Inspect_LatestOnly_TakesTheHighestDisplayOrder()
	{
		using (var Context = Store.Connect())
		{
			foreach (var (Id, Order) in new[] { ("x10", 10L), ("x9", 9L) })
				Context.Add(new Frame<DocumentFileVersionPacket> { Original = new() { Id = Id, DisplayOrder = Order, DocumentFile = { Id = "X" }, Content = { FromPath = FilePath($"{Id}.txt", Id) } } }.Create());
			await Context.SaveChangesAsync();
		}

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Include_Inspector = new() { Enabled = true, Value = Module.InspectorType.Exhaustive },
		}) with { Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = false } } }, Store, new RunLog());

		using var Result = Store.Connect();
		Assert.Equal([("x9", null), ("x10", true)], (await Result.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Meta.Exists)).OrderBy(x => x.Id.Length));
	}

	/// <summary>
	/// Every version, latest and historical, is inspected in full: present content gets its size
	/// and SHA1/MD5 signatures, missing content is stored as missing, and a version with no content
	/// source logs and keeps the error on its frame.
	/// </summary>
	[Fact]
	public async Task Inspect_EveryVersion_StoresPresenceSizeAndSignatures()
	{
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Version("a1", "A", 1, FilePath("a1.txt", "old")),
				Version("a2", "A", 2, FilePath("a2.txt", "abc")),
				Version("b1", "B", 1, FilePath("b1.txt", "")),
				Version("b2", "B", 2, FilePath("gone.txt", null)),
				Version("c1", "C", 1, ""));
			await Context.SaveChangesAsync();
		}

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Include_Inspector = new() { Enabled = true, Value = Module.InspectorType.Exhaustive },
		}), Store, new RunLog(), x => x is MissingDocumentSourceException);

		using var Result = Store.Connect();
		var Found = (await Result.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.Meta);
		Assert.Equal([("a1", true, 3L), ("a2", true, 3L), ("b1", true, 0L), ("b2", false, null), ("c1", null, null)],
			Found.OrderBy(x => x.Key).Select(x => (x.Key, x.Value.Exists, x.Value.ContentSize)));
		Assert.Equal(("a9993e364706816aba3e25717850c26c9cd0d89d", "900150983cd24fb0d6963f7d28e17f72"), (Found["a2"].Signature.SHA1.ToLowerInvariant(), Found["a2"].Signature.MD5.ToLowerInvariant()));
		Assert.Equal("da39a3ee5e6b4b0d3255bfef95601890afd80709", Found["b1"].Signature.SHA1.ToLowerInvariant());
		// Nothing more is read from missing content.
		Assert.Equal("", Found["b2"].Signature.SHA1);
		Assert.Equal(MissingDocumentSourceException.DefaultCode, (await Result.DbSet<DocumentFileVersionPacket>().SingleAsync(x => x.Id == "c1")).Error.ReferenceCode);
	}
}
