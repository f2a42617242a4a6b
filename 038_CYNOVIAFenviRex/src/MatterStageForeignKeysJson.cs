/*
 * Foreign keys for a stage, holding action and participant type strings.
 */
using System.Diagnostics;

namespace CYNOVIA.FenviRex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record MatterStageForeignKeysJson : ForeignKeysJson
{
	public string ActionType               { get; init; }
	public string AssignToParticipantType  { get; init; }
}
