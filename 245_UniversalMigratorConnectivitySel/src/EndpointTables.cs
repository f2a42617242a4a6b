/*
 * Holds the endpoint's table names as string constants, so callers name a table by a C# alias
 * instead of repeating the literal. Each value is the exact table name, while the constant name is
 * only an alias and sometimes differs from it. These are const fields, so their values are copied
 * into calling code at compile time, and a changed value takes effect only once callers are
 * rebuilt.
 */
namespace UniversalMigrator.Connectivity.Seltalio;

public static class EndpointTables
{
	/// <summary>
	/// Standard tables use unprefixed names; the prefixed custom tables follow below.
	/// </summary>
	public const string Account = "Account";
	public const string Activity = "Activity";
	public const string Contact = "Contact";
	public const string EmailMessage = "EmailMessage";
	public const string EmailMessageRelation = "EmailMessageRelation";
	public const string Event = "Event";
	/// <summary>
	/// The alias differs from the value: EventAttendee holds the EventRelation table name.
	/// </summary>
	public const string EventAttendee = "EventRelation";
	public const string Group = "Group";
	public const string Individual = "Individual";
	public const string Lead = "Lead";
	public const string Opportunity = "Opportunity";
	public const string Profile = "Profile";
	public const string RecordType = "RecordType";
	public const string Task = "Task";
	public const string User = "User";

	/// <summary>
	/// Custom tables carry a namespace prefix (seltalio_time, seltalio_pm or seltalio_fin) and end
	/// in __c; ActivityTag and ActivityTagCategory name the billing code and billing code set
	/// tables.
	/// </summary>
	public const string ActivityTag = "seltalio_time__lit_Billing_Code__c";
	public const string ActivityTagCategory = "seltalio_time__lit_Billing_Code_Set__c";
	public const string Bill = "seltalio_time__lit_Bill__c";
	public const string CaseType = "seltalio_pm__Case_Type__c";
	public const string Damage = "seltalio_pm__Damage__c";
	/// <summary>
	/// Expenses have two tables: the seltalio_time cost object and the seltalio_pm expense object kept
	/// as the deprecated form.
	/// </summary>
	public const string ExpenseActivity = "seltalio_time__lit_Cost__c";
	/// <summary>
	/// Same seltalio_pm prefix as the other older forms, DeprecatedBill and DeprecatedTimeActivity.
	/// </summary>
	public const string DeprecatedExpenseActivity = "seltalio_pm__Expense__c";
	public const string ExpenseType = "seltalio_pm__Expense_Type__c";
	public const string FirmCaseType = "seltalio_pm__Firm_Case_Type__c";
	public const string Intake = "seltalio_pm__Intake__c";
	public const string ItemTemplate = "seltalio_fin__lit_Item_Template__c";
	public const string MarketingSource = "seltalio_pm__Source__c";
	public const string Matter = "seltalio_pm__Matter__c";
	public const string MatterPlan = "seltalio_pm__Matter_Plan__c";
	public const string MatterStage = "seltalio_pm__Matter_Stage__c";
	public const string MatterStageActivity = "seltalio_pm__Matter_Stage_Activity__c";
	public const string MatterTeamMember = "seltalio_pm__Matter_Team_Member__c";
	public const string MatterTeamRole = "seltalio_pm__Matter_Team_Role__c";
	/// <summary>
	/// Unlike its seltalio_pm neighbours, the Note table name carries the lit_ marker also seen in
	/// the seltalio_time and seltalio_fin tables.
	/// </summary>
	public const string Note = "seltalio_pm__lit_Note__c";
	public const string PracticeArea = "seltalio_pm__Practice_Area__c";
	public const string PartyJunction = "seltalio_pm__Party_Junction__c";
	public const string Questionnaire = "seltalio_pm__Questionnaire__c";
	public const string QuestionnaireOutput = "seltalio_pm__Questionnaire_Output__c";
	public const string Role = "seltalio_pm__Role__c";
	public const string TaskType = "seltalio_pm__Task_Type__c";
	public const string TimeActivity = "seltalio_time__lit_Time_Entry__c";
	public const string Transaction = "seltalio_fin__lit_Transaction__c";

	/// <summary>
	/// Document file, version and folder assignment tables are in the seltalio_docs namespace.
	/// </summary>
	public const string DocumentFile = "seltalio_docs__File_Info__c";
	public const string DocumentFileVersion = "seltalio_docs__File_Info_Version__c";
	public const string DocumentFolderAssignment = "seltalio_docs__Folder_Structure_Assignment__c";

	/// <summary>
	/// Older seltalio_pm forms of the bill and time entry tables, alongside the seltalio_time ones
	/// above.
	/// </summary>
	public const string DeprecatedBill = "seltalio_pm__Bill__c";
	/// <summary>
	/// Pairs with TimeActivity, as DeprecatedBill pairs with Bill.
	/// </summary>
	public const string DeprecatedTimeActivity = "seltalio_pm__Time_Entry__c";
}
