namespace UniversalMigrator.Transform.Email;

// Part-local: System.Extensions has only the asynchronous ToTemporaryFileAsync.
internal static class StreamExtensions
{
	/// <summary>
	/// Copies the rest of the stream into a new temporary file; the file is deleted again when the
	/// copy fails.
	/// </summary>
	public static TemporaryFile ToTemporaryFile(this Stream This)
	{
		var Output = TemporaryFile.Create();
		try
		{
			using (var Target = File.Create(Output.FullPath))
			{
				This.CopyTo(Target);
			}
		}
		catch
		{
			Output.Dispose();
			throw;
		}
		return Output;
	}
}
