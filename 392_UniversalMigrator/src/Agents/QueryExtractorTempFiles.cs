using System.Collections.Concurrent;
using System.IO;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

/// <summary>
/// How an extraction hands a document's content on.
/// </summary>
public enum Extraction_TransferMode
{
	/// <summary>
	/// The content is kept in the document cache, and its records name the cached file.
	/// </summary>
	Cache,
}

public static class Extraction_TransferModeExtensions
{
	/// <summary>
	/// Whether the cache path is set for content that travels in the given mode: the cache mode
	/// needs a cache path, and no other mode goes through it.
	/// </summary>
	public static bool IsEnabled(this Include_DocumentContent_CachePath? This, Extraction_TransferMode Mode)
		=> Mode switch
		{
			Extraction_TransferMode.Cache => This?.IsEnabled() == true,
			_ => false,
		};
}

/// <summary>
/// A file that a query extractor downloaded for one item, or the failure that stopped the download:
/// in the document cache, where it stays, or in the temporary folder, where the agent deletes it
/// when it is done (see <see cref="QueryExtractorTempFiles.DeleteTempFileAsync(TemporaryDownload)"/>).
/// </summary>
public sealed class TemporaryDownload
{
	/// <summary>
	/// The full path of the downloaded file; blank where nothing was downloaded.
	/// </summary>
	public string Path { get; init; } = string.Empty;

	/// <summary>
	/// What stopped the download, if anything did.
	/// </summary>
	public Exception? Exception { get; init; }

	/// <summary>
	/// The error record of a failed download, its subject naming <paramref name="Source"/>; null
	/// where the download succeeded.
	/// </summary>
	public Task<Frame<ErrorPacket>?> IfException(string Source)
		=> Task.FromResult(Exception is null
			? null
			: Frame.FromException(Exception, x => x.Original.Subject = $"{Source}: {Exception.Message}"));

	/// <summary>
	/// The downloaded file's length in bytes; null where there is no file.
	/// </summary>
	public Task<long?> FileLength()
		=> Task.FromResult(Path.IsNotBlank() && File.Exists(Path) ? new FileInfo(Path).Length : (long?)null);

	public override string ToString() => Path;
}

/// <summary>
/// The temporary-file steps of a query extractor's conversion: download an item's file, delete
/// it afterwards, and see whether a record about to be written stands in the store already.
/// </summary>
public static class QueryExtractorTempFiles
{
	/// <summary>
	/// The downloads left in the temporary folder, which <see cref="DeleteTempFileAsync(string?)"/>
	/// deletes.
	/// </summary>
	private static readonly ConcurrentDictionary<string, byte> TemporaryPaths = new();

	/// <summary>
	/// Runs the download and keeps its file: in <paramref name="Folder"/> where one is given (the
	/// document cache, whose records then name the file where it stays), under a name of its own in
	/// the folders that <see cref="DocumentContentPacket.FolderizeId(string?)"/> gives it; else in
	/// the temporary folder (the agent deletes it). A failed download, or one that gives no file,
	/// comes back as a download without a path, carrying the failure.
	/// </summary>
	public static async Task<TemporaryDownload> DownTempFileAsync(Func<Task<System.IO.TemporaryFile?>> Download, string? Folder = null)
	{
		try
		{
			var File = await Download().DefaultAwait();
			if (File is null)
				return new() { Exception = new FileNotFoundException("The download gave no file.") };
			if (Folder.IsBlank())
			{
				TemporaryPaths.TryAdd(File.FullPath, default);
				return new() { Path = File.FullPath };
			}
			var Name = $"{Guid.NewGuid():N}";
			var Target = Path.Combine([Folder, .. DocumentContentPacket.FolderizeId(Name), Name]);
			await Target.EnsureDirectoryExists();
			System.IO.File.Move(File.FullPath, Target);
			return new() { Path = Target };
		}
		catch (Exception Exception)
		{
			return new() { Exception = Exception };
		}
	}

	/// <summary>
	/// Deletes the downloaded file, where it is one left in the temporary folder.
	/// </summary>
	public static Task DeleteTempFileAsync(TemporaryDownload? File) => DeleteTempFileAsync(File?.Path);

	/// <summary>
	/// Deletes the file at the path where it is a download left in the temporary folder; a file in
	/// the document cache stays. A blank path or a file already gone is no error.
	/// </summary>
	public static Task DeleteTempFileAsync(string? Path)
	{
		if (Path.IsNotBlank() && TemporaryPaths.TryRemove(Path, out _))
			File.Delete(Path);
		return Task.CompletedTask;
	}

	/// <summary>
	/// Whether the store of the item's conversion holds a record of this kind and id already, which
	/// the new record then writes over; false for a null record.
	/// </summary>
	public static async Task<bool> AdjustForceOverwriteAsync<TPacket>(QueryExtractorInputContext InputContext, Frame<TPacket>? Frame) where TPacket : Packet, new()
	{
		if (Frame is null)
			return false;
		var Id = Frame.Id.IsNotBlank() ? Frame.Id : Frame.Original.Id;
		return await InputContext.DbContext.DbSet<TPacket>().AnyAsync(x => x.Id == Id, InputContext.Token).DefaultAwait();
	}
}
