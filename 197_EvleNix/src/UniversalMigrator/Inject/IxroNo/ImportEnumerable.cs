//------ImportEnumerable.cs-----// 

using System.Collections.Immutable;
using System.IO;
using System.Linq;
using Framework;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo;

public partial class ImportEnumerable(ImportEnumerableOptions Options, ILogger Logger) : IEnumerable<Frame>
{
	protected ImportEnumerableOptions Options { get; } = Options;

	protected ILogger Logger { get; } = Logger;

	/// <summary>
	/// Each call re-runs InjectData, so every enumeration walks the source directory again and
	/// reflects its current contents.
	/// </summary>
	public IEnumerator<Frame> GetEnumerator()
	{
		foreach (var job in InjectData())
		{
			yield return job;
		}
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	private IEnumerable<Frame> InjectData()
	{
		var Parts = Options.Destination_Folder;
		var Source = InjectData(Options.Source_Path, Parts);
		return Source;
	}

	/// <summary>
	/// RecurseSubdirectories stays false because InjectFolders recurses by hand to track the output
	/// path parts per level; AttributesToSkip None keeps hidden and system entries, and
	/// IgnoreInaccessible skips entries that cannot be read.
	/// </summary>
	private static EnumerationOptions DefaultOptions() => new()
	{
		AttributesToSkip = FileAttributes.None,
		IgnoreInaccessible = true,
		RecurseSubdirectories = false,
		ReturnSpecialDirectories = false,
		MatchType = MatchType.Simple,
		MatchCasing = MatchCasing.CaseInsensitive,
		BufferSize = 0,
	};

	/// <summary>
	/// Top-level files come first and land directly in the destination folder, then every subfolder
	/// tree follows.
	/// </summary>
	private IEnumerable<Frame> InjectData(string SourcePath, ImmutableList<string> OutputDirectoryParts)
	{
		var Files = InjectFiles(SourcePath, OutputDirectoryParts);
		var Folders = InjectFolders(SourcePath, OutputDirectoryParts);
		IEnumerable<Frame>[] Combined = [Files, Folders];
		var Source = Combined.SelectMany();
		return Source;
	}

	private IEnumerable<Frame> InjectFiles(string SourcePath, ImmutableList<string> OutputDirectoryParts)
	{
		var OutputDirectory = FolderNames.JoinFolderName(OutputDirectoryParts);
		return InjectFiles(SourcePath, OutputDirectory);
	}

	private IEnumerable<Frame> InjectFiles(string SourcePath, string OutputDirectory)
	{
		var SourceFiles = Directory.EnumerateFiles(SourcePath, "*.*", DefaultOptions());
		foreach (var FullPath in SourceFiles)
		{
			var Frame = InjectFile(FullPath, OutputDirectory);
			foreach (var Job in Frame)
			{
				yield return Job;
			}
		}
	}

	/// <summary>
	/// Walks depth-first: a folder frame, then that folder's files, then its subfolders. When
	/// InjectFolder returns null, the whole subtree is skipped. Example: source C:\S\A\b.txt with
	/// destination parts [X] yields the frame for A with parts [X, A], then b.txt under that joined
	/// folder.
	/// </summary>
	private IEnumerable<Frame> InjectFolders(string SourcePath, ImmutableList<string> OutputDirectoryParts)
	{
		var SourceFiles = Directory.EnumerateDirectories(SourcePath, "*.*", DefaultOptions());
		foreach (var FullPath in SourceFiles)
		{
			var Folder = FullPath.Parse().AsPath();
			// ImmutableList.Add returns a new list, so sibling folders never see each other's
			// names in their parts.
			var OutputDirectoryPartsThisLevel = OutputDirectoryParts.Add(Folder.FileName);
			var OutputDirectory = FolderNames.JoinFolderName(OutputDirectoryPartsThisLevel);
			var Frame = InjectFolder(FullPath, OutputDirectory);
			if (Frame is not null)
			{
				yield return Frame;
				foreach (var Job in InjectFiles(FullPath, OutputDirectory))
				{
					yield return Job;
				}
				foreach (var Subfolder in InjectFolders(FullPath, OutputDirectoryPartsThisLevel))
				{
					yield return Subfolder;
				}
			}
		}
	}

	/// <summary>
	/// Returns null when FolderOptions rejects the folder's attributes or when any step throws; the
	/// exception is logged, not rethrown.
	/// </summary>
	private Frame<DocumentFolderPacket> InjectFolder(string FullPath, string OutputDirectory)
	{
		Frame<DocumentFolderPacket> Output = null;
		try
		{
			var FileSystemAttributes = System.IO.FileSystem.GetAttributesFromPath(FullPath);
			if (Options.FolderOptions.Matches(FileSystemAttributes))
			{
				var SourceFolder = new DirectoryInfo(FullPath);
				var Folder = FullPath.Parse().AsPath();
				var FolderName = Folder.FileName;
				// Group is fixed at 0 for every folder frame.
				var Order = 0;
				// The Id depends only on the matter id and the full source path, so the same
				// folder yields the same Id on every run.
				var FolderId = $"{Options.Destination_MatterId}/folder/{FullPath}";
				var Job = new Frame<DocumentFolderPacket>()
				{
					Action =
					{
						Group = Order,
					},
					Original =
					{
						Id = FolderId,
						Folder =
						{
							RelativePath = OutputDirectory,
						},
						Parent = PolymorphicIds.From(Options.Destination_MatterId, MigrationDbContextTables.MatterPacket),
						Created =
						{
							At = SourceFolder.CreationTimeUtc,
						},
						Updated =
						{
							At = SourceFolder.LastWriteTimeUtc,
						},
					},
				}.Create();
				Output = Job;
			}
		}
		catch (Exception E)
		{
			Logger.Error(E);
		}
		return Output;
	}
}
