global using static UniversalMigrator.Extract.Fentenia.LegacyLexicon;
using System.Collections.Frozen;
using System.Runtime.InteropServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Identifies the kind of billing code, distinguishing task codes; which describe the kind of work performed,
/// activity codes; which describe what the lawyer was doing, from expense codes; which describe the category of cost incurred.
/// Members take implicit values from zero, so Unknown is the default and reordering renumbers every
/// later member.
/// </summary>
public enum BillingCodeType
{
	/// <summary>Legacy system doesn't identify the kind of code.</summary>
	Unknown,
	/// <summary>
	/// A task code; describes the nature of legal work being billed for (e.g. litigation, corporate, contracts).
	/// Keyed to the UTBMS task code standard.
	/// </summary>
	TaskCode,
	/// <summary>
	/// An activity code; describes what the lawyer actually did with their time.
	/// Keyed to the UTBMS activity code standard.
	/// </summary>
	ActivityCode,
	/// <summary>
	/// An expense code; identifies a category of out-of-pocket or cost item that can be billed to a client,
	/// independent of time spent.
	/// </summary>
	ExpenseCode
}

/// <summary>
/// Provides the canonical <see cref="BillingCodeType"/> values used to identify the kind of a billing code; 
/// distinguishing between task, activity and expense codes.
/// </summary>
internal static class BillingCodeTypes
{
	/// <summary>
	/// Parses a UTBMS billing code type value from its integer representation (1=Task; 2=Activity; 3=Expense);
	/// returning <see cref="BillingCodeType.Unknown"/> for null or unrecognized values.
	/// </summary>
	public static BillingCodeType Parse(long? Input)
		=> Input switch
		{
			1L => BillingCodeType.TaskCode,
			2L => BillingCodeType.ActivityCode,
			3L => BillingCodeType.ExpenseCode,
			_ => BillingCodeType.Unknown
		};
}
