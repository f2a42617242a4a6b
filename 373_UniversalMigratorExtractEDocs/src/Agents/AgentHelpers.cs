using UniversalMigrator.Extract.EDocs.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EDocs.Agents;

internal static class AgentHelpers
{
	/// <summary>
	/// A deleted document stays deleted and an archived one (or one on its way to the archive or to
	/// near-line storage) archived; every other status is a live document.
	/// </summary>
	public static PacketStatus ToPacketStatus(DocumentContentStatus Status) => Status switch
	{
		DocumentContentStatus.Deleted => PacketStatus.Deleted,
		DocumentContentStatus.Archived or DocumentContentStatus.BeingArchived or DocumentContentStatus.MovedToNearLineStorage => PacketStatus.Archived,
		_ => PacketStatus.Active,
	};
}
