/*
 * Declares the shared fields of a note record: its text, its source, who entered it and when, and
 * an optional note time.
 */
using System;
using System.Net.Http;
using System.Text.Json;

namespace CYNOVIA.FenviRex;

public abstract record NoteJson<TKey, TForeignKeys> : JsonBase<TKey, TForeignKeys> where TForeignKeys : new() {
    public string Text { get; init; } = default!;

    public string Source { get; init; } = default!;

    public DateTimeOffset EnteredTimestamp { get; init; } = default!;

    public string EnteredBy { get; init; } = default!;

    public long? EnteredByParticipant { get; init; }

    public DateTimeOffset? NoteTimestamp { get; init; } = default!;

    /// <summary>
    /// The debugger display shows the note text after whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Text);
}
