using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents the rights assigned to invoices of a matter in LeanLaw. No caller reads its flags, so it carries none.
/// </summary>
public record MatterJsonPermissionsRevenues : JsonRecord
{
}
