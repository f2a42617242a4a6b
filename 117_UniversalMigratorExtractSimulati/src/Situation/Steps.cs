// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Situation;

/// <summary>
/// The names of the work that the estate, will, trust and conservatorship steps schedule.
/// </summary>
public static class Steps
{
	/// <summary>
	/// Each value equals the member name, so Draft_Basic_Will holds "Draft_Basic_Will". As consts,
	/// the values can serve as switch case labels and attribute arguments. Changing one alters the
	/// key that every caller compiled in.
	/// </summary>
	public const string Analyze_Estate_and_Collect_Valuations = nameof(Analyze_Estate_and_Collect_Valuations);
	/// <summary>
	/// Appear_on_Petition_for_Written_Hearing and Prepare_Petition_for_Written_Hearing share the
	/// tail "Petition_for_Written_Hearing". An EndsWith test on that tail matches both.
	/// </summary>
	public const string Appear_on_Petition_for_Written_Hearing = nameof(Appear_on_Petition_for_Written_Hearing);
	public const string Appear_on_Termination_of_Voluntary_Temporary_Guardian = nameof(Appear_on_Termination_of_Voluntary_Temporary_Guardian);
	public const string Attorney_Review_of_Inventory_for_Unencumbered_Estate = nameof(Attorney_Review_of_Inventory_for_Unencumbered_Estate);
	public const string Attorney_Review_of_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian = nameof(Attorney_Review_of_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian);
	public const string Attorney_Review_of_Will_Drafting_Completeness = nameof(Attorney_Review_of_Will_Drafting_Completeness);
	/// <summary>
	/// Five values contain Caring_Claims: the Compare_, File_, Prepare_, Record_ and Satisfy_
	/// entries. Contains("Caring_Claims") matches all of them alike.
	/// </summary>
	public const string Compare_Caring_Claims_Against_Inventory = nameof(Compare_Caring_Claims_Against_Inventory);
	public const string Draft_Basic_Will = nameof(Draft_Basic_Will);
	/// <summary>
	/// This value is a prefix of the next one, so
	/// StartsWith("Draft_Durable_Power_of_Attorney_for_Finances") is true for both. Only an exact
	/// comparison separates them.
	/// </summary>
	public const string Draft_Durable_Power_of_Attorney_for_Finances = nameof(Draft_Durable_Power_of_Attorney_for_Finances);
	public const string Draft_Durable_Power_of_Attorney_for_Finances_and_Health_Care_Direction = nameof(Draft_Durable_Power_of_Attorney_for_Finances_and_Health_Care_Direction);
	public const string Draft_Pour_Over_Will = nameof(Draft_Pour_Over_Will);
	public const string Draft_Trust_Instrument = nameof(Draft_Trust_Instrument);
	public const string File_Caring_Claims_Against_the_Estate = nameof(File_Caring_Claims_Against_the_Estate);
	public const string File_Inventory_of_Unencumbered_Estate_and_Pay_Wait_Fee = nameof(File_Inventory_of_Unencumbered_Estate_and_Pay_Wait_Fee);
	public const string File_Petition_and_Pay_Filing_Fee = nameof(File_Petition_and_Pay_Filing_Fee);
	public const string Prepare_Caring_Claims_Report = nameof(Prepare_Caring_Claims_Report);
	public const string Prepare_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian = nameof(Prepare_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian);
	public const string Prepare_Petition_for_Written_Hearing = nameof(Prepare_Petition_for_Written_Hearing);
	/// <summary>
	/// At 89 characters this is the longest value in Steps, and it is stored whole with no
	/// shortening.
	/// </summary>
	public const string Prepare_Service_of_Process_for_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian = nameof(Prepare_Service_of_Process_for_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian);
	public const string Record_Caring_Claims_for_Care_of_Health_Care_Facilities = nameof(Record_Caring_Claims_for_Care_of_Health_Care_Facilities);
	public const string Revise_Estate_Planning_Packet = nameof(Revise_Estate_Planning_Packet);
	/// <summary>
	/// Revise_Trust_Instrument and Draft_Trust_Instrument end alike, so
	/// EndsWith("Trust_Instrument") cannot tell them apart.
	/// </summary>
	public const string Revise_Trust_Instrument = nameof(Revise_Trust_Instrument);
	public const string Satisfy_Caring_Claims = nameof(Satisfy_Caring_Claims);
	public const string State_Home_Visit_and_Report = nameof(State_Home_Visit_and_Report);
}
