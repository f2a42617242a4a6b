/*
 * Chooses the file buffer: a CachePath that passes IsNotBlank gives persistent copies under that
 * directory, otherwise copies go to temporary files.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

internal static class FileBuffers
{
	public static FileBuffer Create(
		System.String CachePath)
	{
		FileBuffer ToReturn;
		if (CachePath.IsNotBlank())
		{
			ToReturn = new PersistentFileBuffer()
			{
				CachePath = CachePath
			};
		}
		else
		{
			ToReturn = new TemporaryFileBuffer();
		}

		return ToReturn;
	}
}
