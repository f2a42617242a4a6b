/*
 * A note record whose debugger display adds the note body from Properties as its data, or null
 * when Properties is null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record NoteJson : CustomObjectJson
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Properties?.TryGetValue(CustomProperties.Note_Description));
}
