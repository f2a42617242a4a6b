/*
 * Internal wrapper holding a list of notes, which must be set though it may be null.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    internal record MatterNoteContainerJson : JsonRecord
    {
        public required ImmutableArray<MatterNoteJson>? NotesList { get; init; }
    }
}
