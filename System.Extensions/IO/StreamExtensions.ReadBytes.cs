namespace System.IO;

public static partial class StreamExtensions
{
	/// <summary>
	/// Reads the rest of the stream.
	/// </summary>
	public static byte[] ReadAllBytes(this Stream This)
	{
		using var Output = new MemoryStream();
		This.CopyTo(Output);

		return Output.ToArray();
	}

	/// <summary>
	/// Reads the next Size bytes, or fewer when the stream ends first (none at its end).
	/// </summary>
	public static async Task<byte[]> ReadBlockAsync(this Stream This, int Size, CancellationToken Token = default)
	{
		var Buffer = new byte[Size];
		var Read = await This.ReadAtLeastAsync(Buffer, Size, false, Token).ConfigureAwait(false);

		return Read == Size ? Buffer : Buffer[..Read];
	}
}
