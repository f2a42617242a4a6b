/*
 * Immutable payload naming a matter, a note id, a subject and a description, each of which callers
 * must set.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    public record MatterNoteRequestJson : JsonRecord
    {
        public required long MatterId { get; init; }

        public required long MatterNoteId { get; init; }

        public required string Subject { get; init; } = "";

        public required string Description { get; init; } = "";
    }
}
