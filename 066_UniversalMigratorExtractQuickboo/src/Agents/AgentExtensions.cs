using UniversalMigrator.Engine;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal static class AgentExtensions
{
	/// <summary>
	/// Writes the source row's creation and update stamps onto the frame, in the target time zone; a
	/// row without stamps (a preset option, a fixed list entry) leaves the frame as it is.
	/// </summary>
	public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, object? Input, Target_TimeZone_Resolved TargetTimeZone) where TPacket : Packet, new()
	{
		if (Input is AuditRecord<string> Record)
		{
			This.Original.Created.At = Record.Created_At.WithTimeZone(TargetTimeZone.Value);
			This.Original.Updated.At = Record.Updated_At.WithTimeZone(TargetTimeZone.Value);
		}

		return This;
	}
}
