using System.ComponentModel.DataAnnotations;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	/// <summary>
	/// Defines the possible billing types for a time or expense activity.
	/// </summary>
	internal enum ActivityBillingType
	{
		/// <summary>Initial state.</summary>
		Unknown,
		/// <summary>Activity should be billed.</summary>
		Billable,
		/// <summary>Activity should be billed later (in a separate bill).</summary>
		Billable_Later,
		/// <summary>Activity should not be billed.</summary>
		[Display(Name = "Billable, Free")]
		Billable_Free,
		/// <summary>Activity should not be billed.</summary>
		NonBillable,
	}
}
