namespace UniversalMigrator.Extract.Quickbooks;

/// <summary>
/// The id prefixes the agents put in front of the service's ids in the migration store, one per
/// record kind, so equal raw ids of different kinds (a customer and a vendor, say) stay apart.
/// Each value is the kind's own name.
/// </summary>
internal static class JsonType
{
	public const string Customer = nameof(Customer);
	public const string Vendor = nameof(Vendor);
	public const string Invoice = nameof(Invoice);
	public const string InvoiceLine = nameof(InvoiceLine);
	public const string TimeActivity = nameof(TimeActivity);
	public const string ReimburseCharge = nameof(ReimburseCharge);
}
