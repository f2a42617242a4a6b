namespace System.IO;

/// <summary>
/// File operations beyond <see cref="File"/>.
/// </summary>
public static partial class File2
{
	/// <summary>
	/// Copies Source to Destination as the options say; without Overwrite or SkipOverwrite an
	/// existing destination makes it throw.
	/// </summary>
	public static void Transfer(string Source, string Destination, TransferOptions Options)
	{
		if (Options.HasFlag(TransferOptions.CreateDirectories) && Path.GetDirectoryName(Path.GetFullPath(Destination)) is { } Folder)
			Directory.CreateDirectory(Folder);

		var Overwrite = Options.HasFlag(TransferOptions.Overwrite);
		if (File.Exists(Destination))
		{
			if (!Overwrite && Options.HasFlag(TransferOptions.SkipOverwrite))
				return;
			if (Overwrite && Options.HasFlag(TransferOptions.OverwriteAttributes))
				File.SetAttributes(Destination, FileAttributes.Normal);
		}

		File.Copy(Source, Destination, Overwrite);
	}
}
