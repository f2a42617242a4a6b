// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Data;

/// <summary>
/// The custom field names that the personal injury scenario tags its offers, demands and diagnosis with.
/// </summary>
public static class AccountingOutcomes
{
	public const string Accepted_Offer = nameof(Accepted_Offer);
	public const string Demand = nameof(Demand);
	public const string Diagnosis = nameof(Diagnosis);
	public const string Favorable = nameof(Favorable);
	public const string Held_For_Client_Funding = nameof(Held_For_Client_Funding);
	public const string Offer = nameof(Offer);
}
