// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Storylines;

/// <summary>
/// The names of the estate planning instruments.
/// </summary>
public static class WrittenPlans
{
	public const string Advance_Directive = nameof(Advance_Directive);
	public const string Basic_Estate_Plan_Will = nameof(Basic_Estate_Plan_Will);
	public const string Durable_Power_of_Attorney = nameof(Durable_Power_of_Attorney);
	public const string Pour_Over_Will = nameof(Pour_Over_Will);
}
