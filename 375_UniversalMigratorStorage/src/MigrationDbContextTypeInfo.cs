/*
 * Record tying a frame type to its packet type, packet name and table name; the debugger display
 * appends the packet name to the base display data.
 */
using System;

namespace UniversalMigrator.Storage;

public record MigrationDbContextTypeInfo : DisplayRecord
{
	public required Type FrameType { get; init; }

	public required Type PacketType { get; init; }

	public required string PacketName { get; init; }

	public required string TableName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(PacketName);
	}
}
