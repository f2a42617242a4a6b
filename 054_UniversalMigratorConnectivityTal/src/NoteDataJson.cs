/*
 * Holds one page of notes returned by the project note search, and adds their count to the
 * debugger display.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record NoteDataJson : ResponseJson
{
    public ImmutableArray<NoteJson>? Notes { get; init; }
	// --------------------

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(Notes, "");
}
