/*
 * Gives callers a local copy of a source file: the file is copied on the first request, and later
 * requests return the cached copy's path, with source paths compared case-insensitively.
 * FileBuffers.Create picks a persistent buffer when a cache path is given; it mirrors source paths
 * under that directory. Otherwise it returns a buffer backed by temporary files that are disposed
 * with it. Both buffers check the cache without locking first, then check again under a lock, so
 * concurrent callers copy each source only once.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Collections.Concurrent;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;
internal abstract class FileBuffer : DisplayClass, IDisposable
{
	public abstract string GetFile(string SourcePath);
	protected virtual void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			disposedValue = true;
		}
	}

	private bool disposedValue;

	public void Dispose()
	{
		// Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}

internal static class FileBuffers
{
	/// <summary>
	/// A blank CachePath selects temporary files instead of a persistent cache directory.
	/// </summary>
	public static FileBuffer Create(string CachePath)
	{
		FileBuffer result = null;

		if(CachePath.IsNotBlank())
		{
			result = new PersistentFileBuffer()
			{
				CachePath = CachePath
			};
		}
		else
		{
			result = new TemporaryFileBuffer();
		}

		return result;
	}
}

internal class PersistentFileBuffer : FileBuffer
{
	protected readonly object CacheLock = new();
	protected ConcurrentDictionary<string, string> Cache { get; } = new(StringComparer.InvariantCultureIgnoreCase);

	public required string CachePath { get; init; }

	protected string GetCachePath(string SourcePath)
	{
		// Turns the drive separator into a plain folder, e.g. C:\docs\a.pdf becomes
		// CachePath\C\docs\a.pdf.
		var sourceParts = SourcePath.Replace(@":\", @"\", StringComparison.InvariantCultureIgnoreCase).SplitPath(StringSplitOptions.RemoveEmptyEntries);
		var parts = new List<string>() { CachePath };
		parts.Add(sourceParts);
		var result = parts.JoinPath();
		return result;
	}

	public override string GetFile(string SourcePath)
	{
		string result = null;

		if (Cache.TryGetValue(SourcePath, out var outputPath))
		{
			result = outputPath;
		}
		else
		{
			lock (CacheLock)
			{
				// Checked again under the lock because another thread may have copied this source
				// since the first lookup.
				if (!Cache.TryGetValue(SourcePath, out var outputPath2))
				{
					outputPath2 = GetCachePath(SourcePath);
					File2.Copy(SourcePath, outputPath2, Overwrite: true, CreateDestinationParentDirectory: true);
					Cache[SourcePath] = outputPath2;
				}
				result = outputPath2;
			}
		}
		return result;
	}
}

internal class TemporaryFileBuffer : FileBuffer
{
	protected readonly object CacheLock = new();
	protected ConcurrentDictionary<string, TemporaryFile> Cache { get; } = new(StringComparer.InvariantCultureIgnoreCase);

	public override string GetFile(string SourcePath)
	{
		string result = null;

		if (Cache.TryGetValue(SourcePath, out var outputPath))
		{
			result = outputPath.FullPath;
		}
		else
		{
			lock (CacheLock)
			{
				if (!Cache.TryGetValue(SourcePath, out var outputPath2))
				{
					outputPath2 = TemporaryFile.Create();
					File2.Copy(SourcePath, outputPath2.FullPath, Overwrite: true, CreateDestinationParentDirectory: true);
					Cache[SourcePath] = outputPath2;
				}
				result = outputPath2.FullPath;
			}
		}
		return result;
	}

	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);

		if (disposing)
		{
			// Disposes every temporary copy this buffer has made.
			foreach (var cache in Cache.Values)
			{
				cache.Dispose();
			}
		}
	}
}
