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
	/// The file's length in bytes now.
	/// </summary>
	public long Size => new FileInfo(FullPath).Length;

	/// <summary>
	/// Creates a new empty file with a unique name.
	/// </summary>
	public static TemporaryFile Create() => new(Path.GetTempFileName());

	/// <summary>
	/// Creates a new empty file with a unique name and the given extension (none when blank) in
	/// Folder, or in the temporary folder when Folder is null.
	/// </summary>
	public static TemporaryFile Create(string? Folder, string? Extension)
	{
		var Output = new TemporaryFile(Path.Combine(Folder ?? Path.GetTempPath(), $"{Guid.NewGuid():N}{Extension}"));
		File.Create(Output.FullPath).Dispose();
		return Output;
	}

	public TemporaryFileStream OpenRead() => new(FullPath, FileMode.Open, FileAccess.Read, FileShare.Read);

	public TemporaryFileStream OpenWrite() => new(FullPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);

	/// <summary>
	/// Deletes the file; a file already gone is no error.
	/// </summary>
	public void Dispose() => File.Delete(FullPath);

	public override string ToString() => FullPath;
}
