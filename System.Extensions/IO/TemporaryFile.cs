namespace System.IO;

/// <summary>
/// A file of its own in the temporary folder, deleted when disposed.
/// </summary>
public sealed class TemporaryFile : IDisposable
{
	private TemporaryFile(string FullPath)
	{
		this.FullPath = FullPath;
	}

	public string FullPath { get; }

	/// <summary>
	/// Creates a new empty file with a unique name.
	/// </summary>
	public static TemporaryFile Create() => new(Path.GetTempFileName());

	public FileStream OpenRead() => File.OpenRead(FullPath);

	public FileStream OpenWrite() => File.OpenWrite(FullPath);

	/// <summary>
	/// Deletes the file; a file already gone is no error.
	/// </summary>
	public void Dispose() => File.Delete(FullPath);

	public override string ToString() => FullPath;
}
