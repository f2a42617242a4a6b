namespace UniversalMigrator.Storage;

/// <summary>
/// A file attached to a record, known by its own extension; the data validation counts the
/// attachments per extension.
/// </summary>
public class AttachmentPacket : Packet
{
	public string Extension { get; set; } = string.Empty;
}
