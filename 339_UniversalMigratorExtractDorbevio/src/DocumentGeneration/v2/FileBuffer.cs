namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

/// <summary>
/// Maps a source path to a local copy of the file; subclasses decide where the copy lives and how
/// long it lasts.
/// </summary>
internal abstract class FileBuffer : System.DisplayClass, IDisposable
{
	public abstract System.String GetFile(
		System.String SourcePath);

	#region Dispose_Pattern

	/// <summary>
	/// To detect redundant calls
	/// </summary>
	private System.Boolean disposedValue;

	/// <summary>
	/// Release any resources.
	/// </summary>
	/// <param name="disposing"></param>
	protected virtual void Dispose(
		System.Boolean disposing)
	{
		if (!this.disposedValue)
		{
			// The base class holds nothing to release; it only records that disposal has happened.
			this.disposedValue = true;
		}
	}

	public void Dispose()
	{
		// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
		this.Dispose(disposing: true);
		System.GC.SuppressFinalize(this);
	}

	#endregion Dispose_Pattern
}
