/*
 * Command with an optional folder path, description and assigned date, layered onto the Command
 * base's content.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.JsonSerializer;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record FolderCommand : Command
{
    public Optional<string> Path { get; init; }
    public Optional<string> Description { get; init; }
    public Optional<DateTimeOffset> Assigned_Date { get; init; }

    /// <summary>
    /// Extends the base content by chaining one McAdd per property, passing each property's name
    /// via nameof.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()
        .McAdd(Path, nameof(Path))
        .McAdd(Description, nameof(Description))
        .McAdd(Assigned_Date, nameof(Assigned_Date));
}
