namespace UniversalMigrator.Common.FenviRex.Agents;

/// <summary>
/// Names of the relationship types (participant types) that the migration links by name; names
/// carry underscores for spaces.
/// </summary>
public static class MatterRoles
{
	public const string Unspecified = "Unspecified";
	public const string Client = "Client";
	public const string ResponsibleLawyer = "Responsible_Lawyer";
}
