namespace System.IO;

public static partial class StreamExtensions
{
	/// <summary>
	/// Copies the rest of the stream into a new temporary file; the file is deleted again when the
	/// copy fails.
	/// </summary>
	public static async Task<TemporaryFile> ToTemporaryFileAsync(this Stream This, CancellationToken Token = default)
	{
		var Output = TemporaryFile.Create();
		try
		{
			await using (var Target = File.Create(Output.FullPath))
			{
				await This.CopyToAsync(Target, Token).ConfigureAwait(false);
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
