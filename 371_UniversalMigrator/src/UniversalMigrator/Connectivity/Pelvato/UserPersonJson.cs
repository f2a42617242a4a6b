/*
 * Record carrying an optional user ID and person ID, either of which may be null.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

public record UserPersonJson : JsonRecord
{
    public string? UserId { get; init; }
    public string? PersonId { get; init; }
}
