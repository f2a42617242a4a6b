namespace System.IO;

public static partial class StreamExtensions
{
	/// <summary>
	/// A stream that reads the bytes, over the array itself (not a copy).
	/// </summary>
	public static MemoryStream ToMemoryStream(this byte[] This) => new(This);

	/// <summary>
	/// A copy in memory of the rest of the stream (from its position), positioned at its start, so
	/// the source stream may be closed afterwards.
	/// </summary>
	public static MemoryStream ToMemoryStream(this Stream This)
	{
		var Result = new MemoryStream();
		This.CopyTo(Result);
		Result.Position = 0;
		return Result;
	}
}
