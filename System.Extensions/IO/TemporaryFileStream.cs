namespace System.IO;

/// <summary>
/// A stream over the content of a <see cref="TemporaryFile"/>, as its OpenRead and OpenWrite open it.
/// </summary>
public sealed class TemporaryFileStream(string Path, FileMode Mode, FileAccess Access, FileShare Share) : FileStream(Path, Mode, Access, Share)
{
}
