// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation;

/// <summary>
/// The custom field names that the scenario steps tag the matter with.
/// </summary>
public static class FieldNames
{
	public const string Client_Income = nameof(Client_Income);
	public const string Custody_Outcome = nameof(Custody_Outcome);
	public const string Missed_Biometrics = nameof(Missed_Biometrics);
	public const string Policy_Limits = nameof(Policy_Limits);
	public const string Respondent_Income = nameof(Respondent_Income);
	public const string Special_Damages = nameof(Special_Damages);
	public const string Temporary_Order_Outcome = nameof(Temporary_Order_Outcome);
	public const string Temporary_Support = nameof(Temporary_Support);
	public const string Trial_Outcome = nameof(Trial_Outcome);
	public const string Waiver_Status = nameof(Waiver_Status);
}
