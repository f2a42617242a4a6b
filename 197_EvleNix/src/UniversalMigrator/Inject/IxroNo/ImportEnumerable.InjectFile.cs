// The half of ImportEnumerable that builds the file jobs; it is not in the repository and is
// written here after InjectFolder beside it.
using System.IO;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo;

public partial class ImportEnumerable
{
	/// <summary>
	/// One file becomes one document packet under the output folder; a file that fails the filter
	/// or throws yields nothing.
	/// </summary>
	private IEnumerable<Frame> InjectFile(string FullPath, string OutputDirectory)
	{
		Frame<DocumentFilePacket> Output = null;
		try
		{
			var FileSystemAttributes = System.IO.FileSystem.GetAttributesFromPath(FullPath);
			if (Options.FileOptions.Matches(FileSystemAttributes))
			{
				var SourceFile = new FileInfo(FullPath);
				FullPath.Parse().AsPath().FileName.Parse().AsNameExt(out var Name, out var Extension);
				Output = new Frame<DocumentFilePacket>()
				{
					Action =
					{
						Group = 0,
					},
					Original =
					{
						Id = $"{Options.Destination_MatterId}/file/{FullPath}",
						Folder =
						{
							RelativePath = OutputDirectory,
						},
						File =
						{
							Name = Name,
							Extension = Extension,
						},
						Parent = PolymorphicIds.From(Options.Destination_MatterId, MigrationDbContextTables.MatterPacket),
						Created =
						{
							At = SourceFile.CreationTimeUtc,
						},
						Updated =
						{
							At = SourceFile.LastWriteTimeUtc,
						},
					},
					Source =
					{
						View_Url = FullPath,
					},
				}.Create();
			}
		}
		catch (Exception E)
		{
			Logger.Error(E);
		}
		if (Output is not null)
		{
			yield return Output;
		}
	}
}
