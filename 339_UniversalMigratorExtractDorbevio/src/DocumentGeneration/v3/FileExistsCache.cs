/*
 * Answers file-existence queries from a case-insensitive in-memory cache. It lists each folder on
 * disk at most once, so a file created later in an already listed folder is reported missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UniversalMigrator;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

	internal class FileExistsCache : DisplayClass
	{
		private Dictionary<string, bool> FileCache { get; } = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

		private HashSet<string> IndexedFolders { get; } = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

		public bool Exists(string Path)
		{
			bool value = false;
			if (!FileCache.TryGetValue(Path, out value))
			{
				try
				{
					string directoryName = System.IO.Path.GetDirectoryName(Path);
					if (directoryName.IsNotBlank() && !IndexedFolders.Contains(directoryName))
					{
						// The folder is recorded before it is listed, so a listing that throws is
						// not retried.
						IndexedFolders.Add(directoryName);
						try
						{
							string[] files = Directory.GetFiles(directoryName);
							foreach (string key in files)
							{
								FileCache[key] = true;
							}
							FileCache.TryGetValue(Path, out value);
						}
						catch (Exception exception)
						{
							exception.Ignore();
						}
					}
				}
				catch (Exception exception2)
				{
					exception2.Ignore();
				}
				// Both true and false answers are cached for the queried path.
				FileCache[Path] = value;
			}
			return value;
		}
	}
