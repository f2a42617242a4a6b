// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The names of the documents and versions that the immigration and family court steps file.
/// </summary>
public static class Files
{
	public const string I130_Letter = nameof(I130_Letter);
	public const string I130_Petition = nameof(I130_Petition);
	public const string I130_Petition_Denied = nameof(I130_Petition_Denied);
	public const string I130_Petition_Evidence_Request = nameof(I130_Petition_Evidence_Request);
	public const string Master_Calendar_Hearing = nameof(Master_Calendar_Hearing);
	public const string Master_Calendar_Order = nameof(Master_Calendar_Order);
	public const string N400_Application = nameof(N400_Application);
	public const string Notice_of_Appeal = nameof(Notice_of_Appeal);
	public const string Notice_of_Bond_Release = nameof(Notice_of_Bond_Release);
	public const string Notice_of_Decision = nameof(Notice_of_Decision);
	public const string Notice_of_Detention = nameof(Notice_of_Detention);
	public const string Notice_of_Naturalization_Continued = nameof(Notice_of_Naturalization_Continued);
	public const string Notice_of_Naturalization_Passed = nameof(Notice_of_Naturalization_Passed);
	public const string Notice_to_Deny_Naturalization = nameof(Notice_to_Deny_Naturalization);
	public const string NTA = nameof(NTA);
	public const string NTA_Filing = nameof(NTA_Filing);
	public const string Oath = nameof(Oath);
	public const string Order_Dismissing_Appeal = nameof(Order_Dismissing_Appeal);
	public const string Order_Granting_Appeal = nameof(Order_Granting_Appeal);
	public const string Original = nameof(Original);
	public const string Revised = nameof(Revised);
}
