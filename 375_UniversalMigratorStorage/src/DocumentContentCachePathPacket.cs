namespace UniversalMigrator.Storage;

/// <summary>
/// Where the content of a document file version lies in the document cache: the version it
/// belongs to and the path of the file that holds its content.
/// </summary>
public class DocumentContentCachePathPacket : Packet
{
	public DocumentFileVersionPacketId DocumentFileVersion { get; set; } = new();

	/// <summary>
	/// The full path of the file that holds the content.
	/// </summary>
	public string Data { get; set; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Data);

	/// <summary>
	/// A path without the version it belongs to, or a version without a path, is no record.
	/// </summary>
	public override bool IsValid() => base.IsValid() && DocumentFileVersion.IsValid() && Data.IsNotBlank();
}
