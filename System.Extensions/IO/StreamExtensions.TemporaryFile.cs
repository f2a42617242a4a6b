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

	/// <summary>
	/// Copies the rest of the stream into a new temporary file in Folder (the temporary folder when
	/// null) that takes the extension of NameHint, e.g. "report.pdf" gives "….pdf"; the file is
	/// deleted again when the copy fails.
	/// </summary>
	public static TemporaryFile ToTemporaryFile(this Stream This, string? Folder, string? NameHint)
	{
		var Output = TemporaryFile.Create(Folder, Path.GetExtension(NameHint));
		try
		{
			using var Target = File.Create(Output.FullPath);
			This.CopyTo(Target);
		}
		catch
		{
			Output.Dispose();
			throw;
		}
		return Output;
	}

	/// <summary>
	/// Opens the stream, copies it whole into a new temporary file and closes it again; the file is
	/// deleted again when the copy fails.
	/// </summary>
	public static TemporaryFile ToTemporaryFile(this Func<Stream> This)
	{
		var Output = TemporaryFile.Create();
		try
		{
			using var Source = This();
			using var Target = File.Create(Output.FullPath);
			Source.CopyTo(Target);
		}
		catch
		{
			Output.Dispose();
			throw;
		}
		return Output;
	}
}
