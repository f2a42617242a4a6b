/*
 * Holds a case note's text and its created and modified times, all nullable and init-only; the
 * note text is appended to the debugger display that the base record builds.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseNoteJsonAttributes : JsonRecord, ICreated, IModified
{
    public string? Note
    {
        get;
        init;
    }

    public DateTimeOffset? Created
    {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Note);

    public DateTimeOffset? Modified
    {
        get;
        init;
    }
}
