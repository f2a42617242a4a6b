namespace System.IO;

/// <summary>
/// The attributes of a file system entry: those of <see cref="FileAttributes"/>, with the same
/// values, and <see cref="File"/> for an entry that is not a directory.
/// </summary>
[Flags]
public enum FileSystemAttributes
{
	ReadOnly = FileAttributes.ReadOnly,
	Hidden = FileAttributes.Hidden,
	System = FileAttributes.System,
	Directory = FileAttributes.Directory,
	Archive = FileAttributes.Archive,
	Normal = FileAttributes.Normal,
	Temporary = FileAttributes.Temporary,
	Compressed = FileAttributes.Compressed,
	Offline = FileAttributes.Offline,
	Encrypted = FileAttributes.Encrypted,
	NoScrubData = FileAttributes.NoScrubData,
	File = 0x40000000,
}
