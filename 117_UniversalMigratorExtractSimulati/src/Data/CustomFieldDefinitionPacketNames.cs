// Text table: its text is not in this repository. Each member gives its own name (nameof), so the
// members stay distinct as keys and labels; no text of the outside product is written here.
namespace UniversalMigrator.Extract.Simulation.Data;

/// <summary>
/// The values that the scenario steps give their outcome custom fields (the scenario steps name
/// this table FieldValues).
/// </summary>
public static class CustomFieldDefinitionPacketNames
{
	public const string Affirmed = nameof(Affirmed);
	public const string Appealed = nameof(Appealed);
	public const string Declined_or_withdrawn = nameof(Declined_or_withdrawn);
	public const string Duplicate = nameof(Duplicate);
	public const string Judgment_Lost = nameof(Judgment_Lost);
	public const string Judgment_Won = nameof(Judgment_Won);
	public const string No_funds_for_appeal = nameof(No_funds_for_appeal);
	public const string Reversed = nameof(Reversed);
	public const string Settled = nameof(Settled);
	public const string Trial = nameof(Trial);
}
