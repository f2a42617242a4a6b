namespace UniversalMigrator.Extract.DocuWare;

/// <summary>
/// Every cabinet of the organization.
/// </summary>
public record Include_Drives_ForOrganization
    : Include_Drives
{
}
