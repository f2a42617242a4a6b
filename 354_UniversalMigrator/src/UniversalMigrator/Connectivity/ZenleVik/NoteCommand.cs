using System.Dynamic;
using System.Text.Json;
using a;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents a note that would be attached to a client and/or company and/or a case.
/// </summary>
public record NoteCommand : Command
{
    /// <summary>
    /// Gets the subject of the note.
    /// </summary>
    public Optional<string> Subject { get; init; } = new();

    /// <summary>
    /// Gets the note itself.
    /// </summary>
    public Optional<string> Note { get; init; } = new();

    /// <summary>
    /// Gets a value indicating whether the note is archived.
    /// </summary>
    public Optional<bool> Archived { get; init; } = new();

    /// <summary>
    /// Gets the date of the note.
    /// </summary>
    public Optional<DateTimeOffset?> Date { get; init; } = new();

    /// <summary>
    /// Gets the client to attach to the note.
    /// </summary>
    public IdCommand? Client { get; init; }

    /// <summary>
    /// Gets the company to attach to the note.
    /// </summary>
    public IdCommand? Company { get; init; }

    /// <summary>
    /// Gets the case to attach to the note.
    /// </summary>
    public IdCommand? Case { get; init; }

    /// <inheritdoc />
    protected override ExpandoObject GetNextContent() => base.GetNextContent()
        .McAdd(Subject, ay.aji())
        .McAdd(Note, ay.ajj())
        .McAdd(Archived, ay.ajk())
        .McAdd(Date, ay.ajl())
        .McAdd(Client, ay.ajm())
        .McAdd(Company, ay.ajn())
        .McAdd(Case, ay.agw());
}
