namespace UniversalMigrator.Storage;

/// <summary>
/// A file read whole from its source, for a frame made from it (see
/// <see cref="Frame{TFields}(FrameContent, string?, string)"/>): the address that the source gives
/// it, the place where its content is kept (none keeps it nowhere) and the content itself.
/// </summary>
public record FrameContent(string Uri, string? Path, ImmutableArray<byte> Bytes)
{
	/// <summary>
	/// Writes the content to <see cref="Path"/>, making its folder first; with no path it does
	/// nothing.
	/// </summary>
	public void Save()
	{
		if (Path is null)
			return;
		string? Folder = System.IO.Path.GetDirectoryName(Path);
		if (!string.IsNullOrEmpty(Folder))
			Directory.CreateDirectory(Folder);
		File.WriteAllBytes(Path, Bytes.AsSpan());
	}
}
