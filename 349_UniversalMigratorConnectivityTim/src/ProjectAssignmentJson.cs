/*
 * Holds one link between a firm user and a project, with two access flags, keyed by the long
 * identifier inherited from JsonBase. ToString and PrintMembers write the base members first, then
 * each field as "Name = value".
 */
using System.Text;

using UniversalMigrator.Data;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record ProjectAssignmentJson : JsonBase<long>
{
	public long FirmUserId { get; init; }

	public long ProjectId { get; init; }

	public bool HasBudgetAccess { get; init; }

	public bool HasPlanAccess { get; init; }

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(ProjectAssignmentJson)).Append(" { ");
		// Because PrintMembers returns true, the output reads like "ProjectAssignmentJson { ...,
		// FirmUserId = 7, ProjectId = 3, HasBudgetAccess = True, HasPlanAccess = False }".
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(FirmUserId)).Append(" = ").Append(FirmUserId.ToString());
		builder.Append(", ");
		builder.Append(nameof(ProjectId)).Append(" = ").Append(ProjectId.ToString());
		builder.Append(", ");
		// Booleans print capitalised, as "True" or "False".
		builder.Append(nameof(HasBudgetAccess)).Append(" = ").Append(HasBudgetAccess.ToString());
		builder.Append(", ");
		builder.Append(nameof(HasPlanAccess)).Append(" = ").Append(HasPlanAccess.ToString());
		return true;
	}
}
