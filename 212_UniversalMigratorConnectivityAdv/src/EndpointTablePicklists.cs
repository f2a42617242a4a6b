/*
 * Holds compile-time string constants naming picklist fields, grouped by their table in regions;
 * names without a namespace prefix are standard Salesforce fields, while advpm__...__c names are
 * custom fields of a managed package. Because these are const, their values are copied into any
 * assembly that reads them, so changing one needs those callers rebuilt.
 */
using System;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Advologix
{
	public static class EndpointTablePicklists
	{
		#region Matter

		public const string Matter_Status = "advpm__Status__c";
		public const string Matter_Stage = "advpm__Stage__c";
		/// <summary>
		/// The same field name appears for Matter, Note and Expense, so a value alone does not
		/// identify a field; pair it with the table name from EndpointTables.
		/// </summary>
		public const string Matter_Type = "advpm__Type__c";

		#endregion

		#region Note

		public const string Note_Type = "advpm__Type__c";

		#endregion

		#region Rate

		public const string Rate_RateChargedPer = "advpm__Charged_Per__c";
		public const string Rate_RateType = "advpm__Rate_Type__c";

		#endregion

		#region ExpenseActivity

		public const string Expense_Disposition = "advpm__Billing_Disposition__c";
		public const string Expense_Status = "advpm__Billing_Status__c";
		public const string Expense_Category = "advpm__Category__c";
		public const string Expense_PaymentMethod = "advpm__Payment_Method__c";
		public const string Expense_Type = "advpm__Type__c";


		#endregion

		#region TimeActivity

		public const string Time_Disposition = "advpm__Billing_Disposition__c";
		public const string Time_Status = "advpm__Billing_Status__c";

		#endregion

		#region EmailMessageRelation

		public const string EmailMessageRelation_Type = "RelationType";

		#endregion

		#region EmailMessage

		public const string EmailMessage_Status = "Status";

		#endregion

		#region Task

		public const string Task_Priority = "Priority";
		public const string Task_Status = "Status";
		public const string Task_Type1 = "Type";
		public const string Task_Type2 = "TaskSubType";

		#endregion

		#region User

		public const string User_LanguageLocale = "LanguageLocaleKey";
		public const string User_LocaleSid = "LocaleSidKey";
		public const string User_EmailEncoding = "EmailEncodingKey";
		public const string User_TimezoneSid = "TimeZoneSidKey";
		#endregion
	}
}
