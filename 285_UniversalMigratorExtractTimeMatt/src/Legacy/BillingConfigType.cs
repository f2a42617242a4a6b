using System.ComponentModel.DataAnnotations;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	/// <summary>
	/// Defines the possible billing types for a default billing setting.
	/// </summary>
	internal enum BillingConfigType
	{
		/// <summary>Initial state.</summary>
		Unknown,
		/// <summary>Matter default billing</summary>
		Matter,
		/// <summary>Staff default billing for an A activity</summary>
		A,
		/// <summary>Staff default billing for a T activity</summary>
		T,
	}
}
