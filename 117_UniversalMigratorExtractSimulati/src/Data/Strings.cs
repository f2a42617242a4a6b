// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Data;

/// <summary>
/// The wording of the family-law steps and of the client financials step.
/// </summary>
public static class Strings
{
	/// <summary>
	/// Every value is the member's own identifier, so Acknowledge_Receipt_Of_Financial_Statement
	/// holds that exact text, underscores included. C# forbids two members with one name in a
	/// class, which keeps every value here distinct. Being const, the values are copied into each
	/// compiled caller, so a rename reaches other assemblies only when they are rebuilt.
	/// </summary>
	public const string Acknowledge_Receipt_Of_Financial_Statement = nameof(Acknowledge_Receipt_Of_Financial_Statement);
	public const string Additional_Evidence = nameof(Additional_Evidence);
	public const string Additional_Research = nameof(Additional_Research);
	public const string Agreed_Custody_Order = nameof(Agreed_Custody_Order);
	public const string Case_Summary_for_Mediator = nameof(Case_Summary_for_Mediator);
	public const string Child_Interviews = nameof(Child_Interviews);
	public const string Child_Preferred = nameof(Child_Preferred);
	public const string Child_Support_Amount = nameof(Child_Support_Amount);
	public const string Child_Support_Hearing = nameof(Child_Support_Hearing);
	public const string Client_Preferred = nameof(Client_Preferred);
	public const string Client_Support_Review = nameof(Client_Support_Review);
	/// <summary>
	/// Mixed case is kept: the value is "Copy_to_opposing_party", which an ordinal comparison with
	/// "Copy_To_Opposing_Party" would not match.
	/// </summary>
	public const string Copy_to_opposing_party = nameof(Copy_to_opposing_party);
	public const string Correct_Clerical_Errors = nameof(Correct_Clerical_Errors);
	public const string Custody_Evaluation_Outcome = nameof(Custody_Evaluation_Outcome);
	public const string Custody_Evaluation_Report = nameof(Custody_Evaluation_Report);
	public const string Custody_Evaluator_Introduction = nameof(Custody_Evaluator_Introduction);
	public const string Custody_Order = nameof(Custody_Order);
	public const string Draft_Settlement_Agreement = nameof(Draft_Settlement_Agreement);
	public const string Draft_Study = nameof(Draft_Study);
	/// <summary>
	/// Both this value and the Suffix one contain the text "Support_Order". A substring search for
	/// it would match them as well as the Support_Order entries further down.
	/// </summary>
	public const string Draft_Support_Order_Prefix = nameof(Draft_Support_Order_Prefix);
	public const string Draft_Support_Order_Suffix = nameof(Draft_Support_Order_Suffix);
	public const string File_Motion_for_Change_in_Circumstances = nameof(File_Motion_for_Change_in_Circumstances);
	public const string Filing_Fee = nameof(Filing_Fee);
	public const string Intake = nameof(Intake);
	public const string Investigate_Income_Expenses_and_Property = nameof(Investigate_Income_Expenses_and_Property);
	public const string Judge_Signs_Order = nameof(Judge_Signs_Order);
	public const string Mediation_Position_Paper = nameof(Mediation_Position_Paper);
	public const string Modify_Decree = nameof(Modify_Decree);
	public const string Motion_revised_with_recent_information = nameof(Motion_revised_with_recent_information);
	public const string Motion_to_Modify_Custody = nameof(Motion_to_Modify_Custody);
	public const string No_Preference = nameof(No_Preference);
	/// <summary>
	/// Obligee_Monthly_Income and Obligor_Monthly_Income differ only in the two letters after
	/// "Oblig". A slip between them still compiles and selects the other key.
	/// </summary>
	public const string Obligee_Monthly_Income = nameof(Obligee_Monthly_Income);
	public const string Obligor_Monthly_Income = nameof(Obligor_Monthly_Income);
	public const string Order_Setting_for_Hearing = nameof(Order_Setting_for_Hearing);
	public const string Outdated_statement_returned_with_new_form = nameof(Outdated_statement_returned_with_new_form);
	public const string Parental_Interview = nameof(Parental_Interview);
	public const string Prepare_Documents = nameof(Prepare_Documents);
	public const string Reconcile_Support_Study = nameof(Reconcile_Support_Study);
	public const string Request_Financial_Statement_and_Records = nameof(Request_Financial_Statement_and_Records);
	/// <summary>
	/// Research is also the tail of Additional_Research. EndsWith("Research") matches both, and
	/// only an exact comparison tells them apart.
	/// </summary>
	public const string Research = nameof(Research);
	public const string Review_Denial_Requirements = nameof(Review_Denial_Requirements);
	public const string Review_Report_and_Counsel_Client = nameof(Review_Report_and_Counsel_Client);
	public const string Review_Report_and_File_Motion = nameof(Review_Report_and_File_Motion);
	public const string Revised_Support_Order = nameof(Revised_Support_Order);
	public const string Settlement_Conference = nameof(Settlement_Conference);
	public const string Summarize_to_Client = nameof(Summarize_to_Client);
	/// <summary>
	/// Support_Order is a prefix of the two constants after it. For example,
	/// StartsWith("Support_Order") is also true for "Support_Order_returned_for_correction".
	/// </summary>
	public const string Support_Order = nameof(Support_Order);
	public const string Support_Order_returned_for_correction = nameof(Support_Order_returned_for_correction);
	public const string Support_Order_up_for_judges_signature = nameof(Support_Order_up_for_judges_signature);
}
