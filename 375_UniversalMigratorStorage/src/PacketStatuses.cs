/*
 * Maps free-text status labels to a PacketStatus by substring matching, and lists the statuses
 * offered as choices.
 */
namespace UniversalMigrator.Storage;

public static class PacketStatuses
{
	#region Parse.
	public static PacketStatus? Parse(string? Input)
	{
		Input = Input.Coalesce().Trim().ToUpperInvariant();
		var ComparisonType = StringComparison.InvariantCultureIgnoreCase;
		// Order matters here: "Incomplete" contains "Complete", so it is tested first; otherwise
		// "INCOMPLETE" would map to Archived instead of Prospective.
		if (Input.Contains("Incomplete", ComparisonType)) return PacketStatus.Prospective;

		// The first matching substring wins, so "Settled Pending" gives Archived, and "Reopened"
		// gives Active through "Open".
		if (Input.Contains("Complete", ComparisonType)) return PacketStatus.Archived;
		if (Input.Contains("Closed", ComparisonType)) return PacketStatus.Archived;
		if (Input.Contains("Settled", ComparisonType)) return PacketStatus.Archived;
		if (Input.Contains("Not Received", ComparisonType)) return PacketStatus.Archived;

		if (Input.Contains("Concluded", ComparisonType)) return PacketStatus.Archived;
		if (Input.Contains("Llistat", ComparisonType)) return PacketStatus.Archived;
		if (Input.Contains("Open", ComparisonType)) return PacketStatus.Active;
		if (Input.Contains("Pending", ComparisonType)) return PacketStatus.Deleted;
		if (Input.Contains("Active", ComparisonType)) return PacketStatus.Active;

		if (Input.Contains("Not Accepted", ComparisonType)) return PacketStatus.Archived;
		if (Input.Contains("Potential", ComparisonType)) return PacketStatus.Prospective;
		if (Input.Contains("Record", ComparisonType)) return PacketStatus.Archived;
		if (Input.Contains("Lead", ComparisonType)) return PacketStatus.Active;
		// When nothing matches, the result is null, so callers must handle a missing status.
		return default;
	}
	#endregion

	/// <summary>
	/// Holds three statuses; Parse can also return Deleted, which is not among them.
	/// </summary>
	public static ImmutableArray<PacketStatus> Available { get; } = new[]
	{
		PacketStatus.Prospective,
		PacketStatus.Active,
		PacketStatus.Archived,
	}.AsImmutableArray();
}
