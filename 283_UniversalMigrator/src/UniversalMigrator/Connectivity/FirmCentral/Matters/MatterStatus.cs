/*
 * Names the statuses a matter can take: open, closed or unknown.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Matters;

public enum MatterStatus
{
	/// <summary>
	/// As the first member, this is zero and the default for unset values.
	/// </summary>
	Unknown,
	Open,
	Closed,
}
