using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.DocuWare;

/// <summary>
/// One scope of cabinets (drives) to extract; DiscoverDrives resolves each kind against the cabinet list.
/// </summary>
[JsonDerivedType(typeof(Include_Drives_ById), nameof(Include_Drives_ById))]
[JsonDerivedType(typeof(Include_Drives_ForOrganization), nameof(Include_Drives_ForOrganization))]
public abstract record Include_Drives
    : DisplayRecord
{
}
