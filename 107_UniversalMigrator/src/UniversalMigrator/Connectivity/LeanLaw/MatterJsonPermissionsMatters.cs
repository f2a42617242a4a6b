/*
 * Seven init-only matter permission flags; unset flags are false, and records are equal only when
 * every flag matches.
 */
#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record MatterJsonPermissionsMatters : System.Text.Json.JsonRecord
{
	public bool Create { get; init; }

	public bool Edit { get; init; }

	public bool Rates { get; init; }

	public bool Assign { get; init; }

	public bool AutoAssign { get; init; }

	public bool Accounting { get; init; }

	public bool Overview { get; init; }
}
