/*
 * A PST item participant's role, display name and email, with a debugger display that shows the
 * role, then the email, then the name.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pst.Agents;

internal record ItemParticipant : DisplayRecord
{
	public required CommunicationParticipatingPacketRole Role { get; init; }

	public required string Name { get; init; }

	public required string Email { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Role)
			.Data.Add(Email)
			.Postfix.Add(Name);
}
