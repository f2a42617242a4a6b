/*
 * Immutable record for one note as read from JSON, keyed by the "NoteId" property. It can point at
 * a row in another table, and it stores author, parent and resolution ids together with its text
 * and type.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

public record NoteJson : JsonRecord<long>
{
    /// <summary>
    /// Maps the JSON field "NoteId" onto the inherited Id key.
    /// </summary>
    [JsonPropertyName("NoteId")]
    public override long                                    Id { get; init; }
    public string                                           AssocTable { get; init; }
    /// <summary>
    /// Nullable, so a note whose JSON has null or no value here keeps null rather than 0.
    /// </summary>
    public long?                                            AssocRecId { get; init; }
    public DateOnly                                         NoteDate { get; init; }
    public TimeOnly                                         NoteTime { get; init; }
    public long                                             NoteAuthorId { get; init; }
    public string                                           NoteText { get; init; }
    public long                                             ParentId { get; init; }
    public long                                             ResolutionId { get; init; }
    public string                                           NoteType { get; init; }

    /// <summary>
    /// Shows the note text as the data part of the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(NoteText);
    }
}
