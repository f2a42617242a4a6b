using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents the purchase order matter rights of a matter in LeanLaw. No caller reads its flags, so it carries none.
/// </summary>
public record MatterJsonPermissionsPurchases : JsonRecord
{
}
