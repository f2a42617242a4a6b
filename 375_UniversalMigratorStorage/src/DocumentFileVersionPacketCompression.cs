namespace UniversalMigrator.Storage;

/// <summary>
/// A compression that a version's content may be kept with (see
/// <see cref="DocumentFileVersionPacket.CompressionMethods"/>).
/// </summary>
public enum DocumentFileVersionPacketCompression
{
	None,
	Fastest,
	Best,
	Lzma,
}
