/*
 * A note on a matter, keyed by long, whose debugger display is just the base one.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record MatterNoteJson : NoteJson<long,MatterNoteForeignKeysJson>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
