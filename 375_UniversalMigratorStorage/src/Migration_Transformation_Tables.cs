// The store's transformation tables, written from their one reader (the communication-to-document
// transform, 214): a conversion points at the packet that a transform takes as its source, and a
// conversion relation names the packet type that a conversion is converted to.
using UniversalMigrator.Storage;

namespace UniversalMigrator.Data.Tables;

/// <summary>
/// A conversion of the store: the communication frame (by its row) that it converts from.
/// </summary>
public class Migration_Transformation_Conversion
{
	public long Id { get; set; }

	public long Packet_CommunicationPacketRow { get; set; }

	public Frame<CommunicationPacket> Packet_CommunicationPacket { get; set; } = null!;
}

/// <summary>
/// Names the packet type (a table name of <see cref="MigrationDbContextTables"/>) that the
/// conversion with the id ConversionFromId is converted to.
/// </summary>
public class Migration_Transformation_ConversionRelation_To
{
	public long Id { get; set; }

	public long ConversionFromId { get; set; }

	public string PacketType { get; set; } = string.Empty;
}
