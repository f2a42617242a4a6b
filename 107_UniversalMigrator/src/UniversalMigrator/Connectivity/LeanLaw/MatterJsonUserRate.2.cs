using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents a billing arrangement of the user on a matter of legal work performed for a client by a law firm in LeanLaw.
/// </summary>
/// <seealso cref="JsonBase" />
public record MatterJsonUserRate : JsonBase
{
}
