/*
 * Writes package contents to disk under a root folder, and unpacks zip archives, including zips
 * nested inside zips, into temporary files keyed by their path within the archive chain.
 */
using System.Collections.Immutable;
using System.IO.Compression;
namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class StreamExtensions
{
	public static void WriteToPath(this ContentPackage This, string RootPath = @"C:\TEMP\LEAP\")
	{
		string DirectoryName = default, FileName = default;
		foreach (var Content in This.Items)
		{
			Content.Name.Parse().AsPath().GetDirectory(ref DirectoryName).GetFileName(ref FileName);
			// Each item lands at RootPath\Type\FileName; for RootPath C:\TEMP\LEAP\, Type Doc and
			// file a.txt, GetFullPath normalizes the doubled separator to C:\TEMP\LEAP\Doc\a.txt.
			var DirectoryPath = $"{RootPath}\\{Content.Type}";
			var FilePath = $"{RootPath}\\{Content.Type}\\{FileName}";
			// The base ends in a separator, so a sibling such as C:\TEMP\LEAPX fails the prefix
			// test; a name like ..\..\x resolves outside the base and throws before anything is
			// created for that item, while earlier items stay written.
			var BasePath = System.IO.Path.GetFullPath($"{RootPath}\\");
			if (!IsUnderBase(BasePath, DirectoryPath) || !IsUnderBase(BasePath, FilePath))
				throw new System.IO.InvalidDataException($"Content '{Content.Name}' resolves to a location outside '{RootPath}'.");
			System.IO.Directory.CreateDirectory(DirectoryPath);
			using var ContentStream = Content.OpenRead();
			// Create truncates an existing file, so no old trailing bytes remain.
			using var FileStream = System.IO.File.Create(FilePath);
			ContentStream.CopyTo(FileStream);
		}
	}

	private static bool IsUnderBase(string BasePath, string CandidatePath)
	{
		var FullPath = System.IO.Path.GetFullPath(CandidatePath);
		return FullPath.StartsWith(BasePath, StringComparison.OrdinalIgnoreCase);
	}

	public static ImmutableDictionary<string, TemporaryFile> RecurseZipContents(this TemporaryFile This, params string[] Path)
	{
		using var FileStream = This.OpenRead();
		return RecurseZipContents(FileStream, Path);
	}
	/// <summary>
	/// Path holds the chain of entry names leading to this stream, and each key extends it with the
	/// entry's full name.
	/// </summary>
	public static ImmutableDictionary<string, TemporaryFile> RecurseZipContents(this Stream This, params string[] Path)
	{
		var ParentPath = Path.ToImmutableList();
		var Files = new Dictionary<string, TemporaryFile>(StringComparer.InvariantCultureIgnoreCase);
		var Archive = new ZipArchive(This);
		foreach (var Entry in Archive.Entries)
		{
			var EntryPath = ParentPath.Add(Entry.FullName);
			// An entry ending in .zip is unpacked recursively instead of stored, and its files are
			// merged into this level's results.
			if (Entry.FullName.AsText().EndsWith(".zip"))
			{
				var Nested = Entry.Open().RecurseZipContents(EntryPath.ToArray());
				Files.Set(Nested);
			}
			else
			{
				var File = TemporaryFile.Create();
				using (TemporaryFileStream WriteStream = File.OpenWrite())
				using (Stream ReadStream = Entry.Open())
				{
					ReadStream.CopyTo(WriteStream);
				}
				// Keys compare case-insensitively, so two entries differing only in case keep the
				// later file.
				Files[EntryPath.JoinPathUnix()] = File;
			}
		}
		return Files.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
	}
}
