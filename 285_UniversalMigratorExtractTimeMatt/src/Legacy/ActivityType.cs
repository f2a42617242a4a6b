namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	/// <summary>
	/// Defines the possible types of activities.
	/// </summary>
	internal enum ActivityType
	{
		/// <summary>Initial state.</summary>
		Unknown,
		/// <summary>Time activity</summary>
		TimeActivity,
		/// <summary>Expense activity</summary>
		ExpenseActivity,
	}
}
