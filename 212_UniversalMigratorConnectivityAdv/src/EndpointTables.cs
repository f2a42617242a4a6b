/*
 * Holds compile-time string constants giving the API names of Salesforce tables: standard objects
 * under their plain names and custom objects under their advpm__...__c names. The constant names
 * are friendlier labels, so several differ from their values.
 */
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Advologix
{
	public static class EndpointTables
	{
		#region Salesforce Standard Tables

		public const string Account = "Account";
		public const string Activity = "Activity";
		public const string Contact = "Contact";
		public const string EmailMessage = "EmailMessage";
		public const string EmailMessageRelation = "EmailMessageRelation";
		public const string Event = "Event";
		/// <summary>
		/// EventAttendee maps to the standard EventRelation object, not to a table named for
		/// attendees.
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

		#endregion

		#region Advologix Custom Tables

		public const string Court = "advpm__CourtEntity__c";
		public const string ExpenseActivity = "advpm__Expense__c";
		public const string FolderRecordMapping = "advpm__Folder_Record_Mapping__c";
		public const string IntakeForm = "advpm__Intake_Form__c";
		public const string IntakeFormElement = "advpm__Intake_Element__c";
		public const string Matter = "advpm__Matter__c";
		/// <summary>
		/// Note is the label for the custom Comment object, so search by the value, not the label,
		/// when matching API names.
		/// </summary>
		public const string Note = "advpm__Comment__c";
		public const string Participant = "advpm__Participant__c";
		public const string Rate = "advpm__Rate__c";
		public const string RateGroup = "advpm__Rate_Group__c";
		public const string TimeActivity = "advpm__Time__c";
		public const string TimeKeeper = "advpm__Timekeeper__c";

		public const string ActivityTag = "advpm__UTBMS_Code__c";
		public const string ActivityTagCategory = "advpm__UTBMS_Code_Set__c";

		#endregion
	}
}
