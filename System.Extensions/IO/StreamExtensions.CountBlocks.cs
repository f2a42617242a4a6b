namespace System.IO;

public static partial class StreamExtensions
{
	/// <summary>
	/// The number of Size-byte blocks in the rest of a seekable stream, the last one possibly
	/// shorter, e.g. 12 MB in 5 MB blocks gives 3; the position stays where it is.
	/// </summary>
	public static Task<int> CountBlocksAsync(this Stream This, int Size) => Task.FromResult((int)((This.Length - This.Position + Size - 1) / Size));
}
