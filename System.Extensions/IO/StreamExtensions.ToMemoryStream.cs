namespace System.IO;

public static partial class StreamExtensions
{
	/// <summary>
	/// A stream that reads the bytes, over the array itself (not a copy).
	/// </summary>
	public static MemoryStream ToMemoryStream(this byte[] This) => new(This);
}
