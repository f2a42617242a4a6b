/*
 * Copies each source file once into a mirror of its path under CachePath and returns the copy's
 * path; this class does not delete the copies.
 */
using System.Collections.Concurrent;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

internal class PersistentFileBuffer : FileBuffer
{
	public required System.String CachePath { get; init; }

	protected readonly System.Object CacheLock = new System.Object();

	protected System.Collections.Concurrent.ConcurrentDictionary<System.String, System.String> Cache { get; } =
		new System.Collections.Concurrent.ConcurrentDictionary<System.String, System.String>(StringComparer
			.InvariantCultureIgnoreCase);

	protected System.String GetCachePath(
		System.String SourcePath)
	{
		// On Windows, replacing the volume separator and the directory separator after it turns
		// C:\Data\a.tif into C\Data\a.tif, so the drive becomes an ordinary folder under
		// CachePath.
		System.String[] Segments = SourcePath.Replace(Path.VolumeSeparatorChar.ToString() + Path.DirectorySeparatorChar,
			Path.DirectorySeparatorChar.ToString()
			, StringComparison.InvariantCultureIgnoreCase).SplitPath(StringSplitOptions.RemoveEmptyEntries);
		System.Collections.Generic.List<System.String> CachePathSegments = new System.Collections.Generic.List
			<System.String>()
		{
			this.CachePath,
		};
		CachePathSegments.AddRange(Segments);
		return CachePathSegments.JoinPath();
	}

	public override System.String GetFile(
		System.String SourcePath)
	{
		System.String ToReturn = null!;
		if (this.Cache.TryGetValue(SourcePath, out System.String? Value))
		{
			ToReturn = Value;
		}
		else
		{
			lock (this.CacheLock)
			{
				if (!this.Cache.TryGetValue(SourcePath, out System.String? Inserted))
				{
					Inserted = this.GetCachePath(SourcePath);
					// Overwrite replaces a copy left by an earlier run, and missing folders are
					// created; the lock makes each path copy only once.
					System.IO.File2.Copy(SourcePath, Inserted, overwrite: true, createDirectories: true);
					this.Cache[SourcePath] = Inserted;
				}

				ToReturn = Inserted;
			}
		}

		return ToReturn;
	}
}
