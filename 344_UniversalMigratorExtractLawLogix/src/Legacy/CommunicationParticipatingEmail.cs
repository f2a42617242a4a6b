/*
 * Holds one recipient of a communication: its role and email address, both shown in the debugger
 * display with the role as type.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record CommunicationParticipatingEmail
    : DisplayRecord
{
    public required CommunicationParticipatingPacketRole Role { get; init; }

    public required string Email { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.Role)
            .Data.Add(this.Email);
}
