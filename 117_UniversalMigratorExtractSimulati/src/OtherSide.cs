namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Finds who speaks for the other side of a matter.</summary>
public static class OtherSide
{
	/// <summary>Opposing counsel if one is assigned, else the respondent.</summary>
	public static Person Of(Matter matter)
	{
		// If no opposing counsel is assigned, a respondent must be assigned, or the indexer fails.
		return matter.RoleAssignments.GetValueOrDefault(ContactRoles.Opposing_Counsel) ?? matter.RoleAssignments[ContactRoles.Respondent];
	}
}
