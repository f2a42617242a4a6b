// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The names of the work that the immigration steps schedule.
/// </summary>
public static class Values
{
	/// <summary>
	/// Each value is the member's own identifier, digits and capitals included. I130_Filing_Fee
	/// holds "I130_Filing_Fee" and never equals Strings.Filing_Fee.
	/// </summary>
	public const string Board_of_Immigration_Appeals_Hearing = nameof(Board_of_Immigration_Appeals_Hearing);
	public const string Board_of_Immigration_Appeals_Notice_of_Appeal_Filed = nameof(Board_of_Immigration_Appeals_Notice_of_Appeal_Filed);
	public const string Change_of_Venue = nameof(Change_of_Venue);
	public const string Habeas_Corpus_Action = nameof(Habeas_Corpus_Action);
	public const string I130_Alien_Spouse_Interview = nameof(I130_Alien_Spouse_Interview);
	public const string I130_Alien_Spouse_Petition_Granted = nameof(I130_Alien_Spouse_Petition_Granted);
	public const string I130_Alien_Spouse_Petition_Preparation = nameof(I130_Alien_Spouse_Petition_Preparation);
	/// <summary>
	/// I130_Biometrics_Appointment and N400_Biometrics_Appointment differ only in their first four
	/// characters, so EndsWith("_Biometrics_Appointment") matches both.
	/// </summary>
	public const string I130_Biometrics_Appointment = nameof(I130_Biometrics_Appointment);
	public const string I130_Biometrics_Rescheduling = nameof(I130_Biometrics_Rescheduling);
	public const string I130_Evidence_Gathering = nameof(I130_Evidence_Gathering);
	public const string I130_Filing_Fee = nameof(I130_Filing_Fee);
	public const string I130_Letter_Preparation = nameof(I130_Letter_Preparation);
	public const string I130_Petition_Address_Queries = nameof(I130_Petition_Address_Queries);
	public const string I130_Petition_Filed = nameof(I130_Petition_Filed);
	public const string Immigration_Bond_Redetermination = nameof(Immigration_Bond_Redetermination);
	public const string Immigration_Master_Calendar_Hearing = nameof(Immigration_Master_Calendar_Hearing);
	/// <summary>
	/// Individual_Hearing_Preparation and Individual_Merits_Hearing share the start "Individual_",
	/// so a prefix test takes both.
	/// </summary>
	public const string Individual_Hearing_Preparation = nameof(Individual_Hearing_Preparation);
	public const string Individual_Merits_Hearing = nameof(Individual_Merits_Hearing);
	public const string N336_Hearing = nameof(N336_Hearing);
	public const string N400_Application_Filed = nameof(N400_Application_Filed);
	public const string N400_Application_Preparation = nameof(N400_Application_Preparation);
	public const string N400_Biometrics_Appointment = nameof(N400_Biometrics_Appointment);
	public const string N400_Filing_Acceptance = nameof(N400_Filing_Acceptance);
	public const string N400_Interview = nameof(N400_Interview);
	/// <summary>
	/// The word Naturalization sits inside this longer value. It is not equal to
	/// MatterType.Naturalization, whose value is only "Naturalization".
	/// </summary>
	public const string N400_Naturalization_Application = nameof(N400_Naturalization_Application);
	public const string N400_Reexamination = nameof(N400_Reexamination);
	/// <summary>
	/// The members are not in strict ordinal order: Notice_of_Oath comes before NTA_Filing although
	/// capital "T" sorts before "o". Member order has no effect on any value.
	/// </summary>
	public const string Notice_of_Oath = nameof(Notice_of_Oath);
	public const string NTA_Filing = nameof(NTA_Filing);
	/// <summary>
	/// Oath occurs in both Notice_of_Oath and Oath_Ceremony, so Contains("Oath") matches the two.
	/// </summary>
	public const string Oath_Ceremony = nameof(Oath_Ceremony);
	public const string Representation_in_Removal_Proceedings = nameof(Representation_in_Removal_Proceedings);
}
