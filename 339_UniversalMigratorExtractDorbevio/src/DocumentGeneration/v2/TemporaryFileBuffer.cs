/*
 * Copies each source file once into a fresh temporary file, returns its full path, and disposes
 * those temporary files when the buffer is disposed.
 */
using System.Collections.Concurrent;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

internal class TemporaryFileBuffer : FileBuffer
{
	protected readonly System.Object CacheLock = new System.Object();

	protected System.Collections.Concurrent.ConcurrentDictionary<System.String, System.IO.TemporaryFile> Cache { get; } =
		new System.Collections.Concurrent.ConcurrentDictionary<System.String, System.IO.TemporaryFile>(StringComparer
			.InvariantCultureIgnoreCase);

	public override System.String GetFile(
		System.String SourcePath)
	{
		System.String ToReturn = null!;
		// A case-insensitive lookup without locking serves repeat requests; a miss takes the lock
		// and re-checks so concurrent callers share one copy.
		if (this.Cache.TryGetValue(SourcePath, out System.IO.TemporaryFile? Value))
		{
			ToReturn = Value.FullPath;
		}
		else
		{
			lock (this.CacheLock)
			{
				if (!this.Cache.TryGetValue(SourcePath, out System.IO.TemporaryFile? Inserted))
				{
					Inserted = System.IO.TemporaryFile.Create();
					System.IO.File2.Copy(SourcePath, Inserted.FullPath, overwrite: true, createDirectories: true);
					this.Cache[SourcePath] = Inserted;
				}

				ToReturn = Inserted.FullPath;
			}
		}

		return ToReturn;
	}

	protected override void Dispose(
		System.Boolean disposing)
	{
		base.Dispose(disposing);

		if (disposing)
		{
			// Only a disposing call releases the temporary files; the base class just records
			// disposal.
			foreach (var Value in this.Cache.Values)
			{
				Value.Dispose();
			}
		}
	}
}
