using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Utilities.FileDetector;
using DetectorLocalizer = UniversalMigrator.Utilities.FileDetector.Localizer;

namespace UniversalMigrator.Tests.Utilities.FileDetector;

/// <summary>
/// The file detector: the inspector looks at the chosen versions of the project's document files
/// and stores on each whether its content is there, its size and its signatures, as deep as it is
/// set.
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

	private async Task<Dictionary<string, Frame<DocumentFileVersionPacket>>> RunAsync(InspectorType Depth, Include_DocumentFileVersion Versions)
	{
		var Options = new MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Include_DocumentFileVersion = Versions,
			Include_Inspector = new() { Enabled = true, Value = Depth },
		};
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new DetectorLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()));

		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Version("a1", "A", 1, FilePath("a1.txt", "old")),
				Version("a2", "A", 2, FilePath("a2.txt", "abc")),
				Version("b1", "B", 1, FilePath("gone.txt", null)),
				Version("c1", "C", 1, ""));
			await Context.SaveChangesAsync();
		}

		await EngineRun.RunAsync(Options, new DetectorLocalizer(), Store, Log,
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<InspectorAgent>()));

		using var Result = Store.Connect();
		return (await Result.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Id);
	}

	[Fact]
	public async Task Exhaustive_StoresPresenceSizeAndSignatures_OfEveryVersion()
	{
		var Found = await RunAsync(InspectorType.Exhaustive, new(new() { Include = true }, new() { Include = true }));

		var Present = Found["a2"].Final.Meta;
		Assert.Equal((true, 3L), (Present.Exists, Present.ContentSize));
		Assert.Equal(("a9993e364706816aba3e25717850c26c9cd0d89d", "900150983cd24fb0d6963f7d28e17f72"), (Present.Signature.SHA1.ToLowerInvariant(), Present.Signature.MD5.ToLowerInvariant()));
		Assert.Equal(true, Found["a1"].Final.Meta.Exists);

		// Missing content is recorded as such, and nothing more is read from it.
		var Missing = Found["b1"].Final.Meta;
		Assert.Equal((false, (long?)null, ""), (Missing.Exists, Missing.ContentSize, Missing.Signature.SHA1));

		// A version with no content source keeps the error on its frame.
		Assert.Null(Found["c1"].Final.Meta.Exists);
		Assert.Equal(MissingDocumentSourceException.DefaultCode, Found["c1"].Error.ReferenceCode);
	}

	[Fact]
	public async Task Minimal_OnLatestVersions_StoresPresenceOnly()
	{
		var Found = await RunAsync(InspectorType.Minimal, new(Latest: new() { Include = true }));

		var Latest = Found["a2"].Final.Meta;
		Assert.Equal((true, (long?)null, ""), (Latest.Exists, Latest.ContentSize, Latest.Signature.SHA1));

		// The older version of the same file is left as it was.
		Assert.Null(Found["a1"].Final.Meta.Exists);
		Assert.Equal(false, Found["b1"].Final.Meta.Exists);
	}
}
