/*
 * Holds the fixed pieces of text that the records' hand-written ToString and PrintMembers join
 * into a one-line dump, with one nested group per record and its labels in print order. A printer
 * writes the record's start text, then OpenBracket, then each label followed by its value. Every
 * label after the first already begins with a comma and space, so labels are appended back to back
 * with no separator logic. For an expense with an amount of 5, the output begins
 * "ExpenseActivityCommand { seltalio_pm__Amount__c = 5, seltalio_pm__lit_Reductions__c = " and
 * continues the same way.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json;

/// <summary>
/// The texts that the hand-written ToString and PrintMembers of the records put together, in the
/// form a compiler-generated record prints: "Type { A = 1, B = 2 }". Each member label after the
/// first carries the separator before it.
/// </summary>
internal static class JsonConstants
{
	/// <summary>
	/// The spaces on both sides give "Name { ", so the first label, which has no leading separator,
	/// can follow directly.
	/// </summary>
	public const string OpenBracket = " { ";
	/// <summary>
	/// Equal to the separator that every label after the first already begins with, so adding it
	/// before such a label would double it.
	/// </summary>
	public const string CommaSpace = ", ";

	/// <summary>
	/// The start of the one record that takes no start from a group of its own.
	/// </summary>
	public const string RecordToStringStart = nameof(Json.ExpenseActivityCommand);

	/// <summary>
	/// The expense group has no RecordToStringStart of its own; its start is the outer
	/// JsonConstants.RecordToStringStart.
	/// </summary>
	public static class ExpenseActivityCommand
	{
		/// <summary>
		/// First label, without a leading separator, because OpenBracket already ends in a space.
		/// </summary>
		public const string seltalio_pm__Amount__c = "seltalio_pm__Amount__c = ";
		public const string seltalio_pm__lit_Reductions__c = ", seltalio_pm__lit_Reductions__c = ";
		public const string seltalio_pm__Bill__c = ", seltalio_pm__Bill__c = ";
		public const string seltalio_pm__Date__c = ", seltalio_pm__Date__c = ";
		public const string seltalio_pm__Expense_Description__c = ", seltalio_pm__Expense_Description__c = ";
		public const string seltalio_pm__ExpenseType2__c = ", seltalio_pm__ExpenseType2__c = ";
		public const string seltalio_pm__lit_Invoice__c = ", seltalio_pm__lit_Invoice__c = ";
		public const string seltalio_pm__Matter__c = ", seltalio_pm__Matter__c = ";
		public const string seltalio_pm__Note__c = ", seltalio_pm__Note__c = ";
		public const string seltalio_ext__Payee_Party__c = ", seltalio_ext__Payee_Party__c = ";
		public const string seltalio_pm__lit_Payee__c = ", seltalio_pm__lit_Payee__c = ";
		public const string Reimbursed_Amount__c = ", Reimbursed_Amount__c = ";
		public const string tso_Request__c = ", tso_Request__c = ";
		public const string seltalio_pm__Status__c = ", seltalio_pm__Status__c = ";
		public const string seltalio_pm__TaskType__c = ", seltalio_pm__TaskType__c = ";
	}

	public static class DeprecatedTimeActivityJson
	{
		/// <summary>
		/// nameof on a qualified name yields only the last identifier, so this is
		/// "DeprecatedTimeActivityJson" without the namespace, matching the compiler-style type
		/// name.
		/// </summary>
		public const string RecordToStringStart = nameof(Json.DeprecatedTimeActivityJson);
		public const string seltalio_pm__Acumulator_Seconds__c = "seltalio_pm__Acumulator_Seconds__c = ";
		public const string seltalio_pm__Bill__c = ", seltalio_pm__Bill__c = ";
		public const string seltalio_pm__Billable__c = ", seltalio_pm__Billable__c = ";
		public const string seltalio_pm__Billed_By__c = ", seltalio_pm__Billed_By__c = ";
		public const string seltalio_pm__Bill_To__c = ", seltalio_pm__Bill_To__c = ";
		public const string seltalio_pm__Date__c = ", seltalio_pm__Date__c = ";
		public const string seltalio_pm__End_Time__c = ", seltalio_pm__End_Time__c = ";
		public const string seltalio_pm__Duration__c = ", seltalio_pm__Duration__c = ";
		public const string seltalio_pm__Matter__c = ", seltalio_pm__Matter__c = ";
		public const string seltalio_pm__Note__c = ", seltalio_pm__Note__c = ";
		public const string seltalio_pm__Rate__c = ", seltalio_pm__Rate__c = ";
		public const string seltalio_pm__Start_Time__c = ", seltalio_pm__Start_Time__c = ";
		public const string seltalio_pm__Status__c = ", seltalio_pm__Status__c = ";
		public const string seltalio_pm__Amount__c = ", seltalio_pm__Amount__c = ";
		public const string seltalio_pm__Task_Type__c = ", seltalio_pm__Task_Type__c = ";
		public const string seltalio_pm__Team_Member__c = ", seltalio_pm__Team_Member__c = ";
		public const string seltalio_pm__Time_Entry_Description__c = ", seltalio_pm__Time_Entry_Description__c = ";
		public const string seltalio_pm__Time_Entry_Description_Long__c = ", seltalio_pm__Time_Entry_Description_Long__c = ";
	}
}
