using System.Text.Json;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents the result of associating a matter and a user.
/// </summary>
public record MatterUserJson : JsonBase<long>
{
}
