namespace UniversalMigrator.Common.Harvest.Agents;

/// <summary>
/// The invoice ids that an activity's billing status stands for when it links to no invoice.
/// </summary>
public static class BillingStatuses
{
	/// <summary>
	/// Billed on an invoice that is still a draft: blank, so the activity counts as unbilled.
	/// </summary>
	public static string NotReady => "";
}
