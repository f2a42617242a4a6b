namespace UniversalMigrator.Common.CenterBase;

// The labels and picklist values the definition caches find fields and options by, where the
// default object definitions give no field id; the texts are those the default definitions use
// for the same fields where they have one.

internal static class Strings
{
	public const string PracticeArea = "Practice Area";
	public const string Matter_Name = "Title";
	public const string Matter_Subject = "Subject";
	public const string Matter_Description = "Description";
	public const string Matter_Code = "Reference Code";
	public const string MatterParticipatingContact_Contact = "Contact";
	public const string MatterParticipatingContact_Role = "Role";
	public const string MatterParticipatingContact_Notes = "Notes";
}

internal static class CenterText
{
	public const string Bill_DisplayNumber = "Invoice Number";
}

internal static class ContactFieldLabels
{
	public const string DefaultRate = "Default Rate";
	public const string Initials = "Initials";
}

internal static class ContactTypes
{
	public const string Person = "Person";
	public const string Company = "Company";
}

internal static class CreditFieldLabels
{
	public const string Amount = "Amount";
	public const string Client = "Client";
	public const string Matter = "Matter ID";
	public const string DateIssued = "Date";
	public const string Notes = "Description";
	public const string Type = "Category";
}

internal static class CreditTypes
{
	public const string Adjustment = "Adjustment";
	public const string Discount = "Discount";
	public const string WriteOff = "Write Off";
}

internal static class CreditDistributionFieldLabels
{
	public const string Invoice = "Invoice";
	public const string Matter = "Matter ID";
	public const string Credit = "Credit";
	public const string Amount = "Amount";
	public const string DateDistributed = "Date";
}

/// <summary>
/// Names of the billing codes every account starts with.
/// </summary>
internal static class DefaultBillingCodes
{
	public const string TimeEntry = "Time Entry";
	public const string HardCost = "Hard Cost";
	public const string SoftCost = "Soft Cost";
}

/// <summary>
/// The picklist values of an event entry, read by name.
/// </summary>
internal static class DefaultEventEntry
{
	public enum Completion_Status_Values { Complete, Rescheduled, Deferred, Cancelled, Other }

	public enum Class_Values { None, Appointment, Task }
}
