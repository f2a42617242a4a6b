namespace System.Security;

/// <summary>
/// One hash algorithm applied to texts, streams and files; the Try forms give null where the
/// content cannot be read.
/// </summary>
public sealed class HashCodeAlgorithm
{
	private Func<Stream, byte[]> HashStream { get; }

	public HashCodeAlgorithm(Func<Stream, byte[]> Hash)
	{
		HashStream = Hash;
	}

	/// <summary>
	/// Hashes the bytes, e.g. one block of an upload.
	/// </summary>
	public byte[] Hash(byte[] Value)
	{
		using var Stream = new MemoryStream(Value, false);
		return HashStream(Stream);
	}

	/// <summary>
	/// Hashes the text's UTF-8 bytes.
	/// </summary>
	public byte[] HashString(string Value)
	{
		using var Stream = new MemoryStream(Text.Encoding.UTF8.GetBytes(Value));
		return HashStream(Stream);
	}

	public byte[] HashPath(string FullPath)
	{
		using var Stream = File.OpenRead(FullPath);
		return HashStream(Stream);
	}

	/// <summary>
	/// Hashes the stream from its current position to its end.
	/// </summary>
	public byte[]? TryHash(Stream Content)
	{
		try
		{
			return HashStream(Content);
		}
		catch (Exception ex)
		{
			ex.Ignore();
			return null;
		}
	}

	/// <summary>
	/// Opens the stream, hashes it and disposes it.
	/// </summary>
	public byte[]? TryHash(Func<Stream> GetStream)
	{
		try
		{
			using var Stream = GetStream();
			return HashStream(Stream);
		}
		catch (Exception ex)
		{
			ex.Ignore();
			return null;
		}
	}

	public byte[]? TryHashPath(string FullPath) => TryHash(() => File.OpenRead(FullPath));
}
