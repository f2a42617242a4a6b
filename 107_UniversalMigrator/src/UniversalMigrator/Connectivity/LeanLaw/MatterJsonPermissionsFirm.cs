/*
 * Two firm-level permission flags, each false unless set when initialized.
 */
#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record MatterJsonPermissionsFirm : System.Text.Json.JsonRecord
{
	public bool Setup { get; init; }

	public bool Quickbooks { get; init; }
}
