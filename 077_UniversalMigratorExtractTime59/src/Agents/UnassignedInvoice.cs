namespace UniversalMigrator.Extract.Time59.Agents;

/// <summary>
/// Stands for the invoice of an activity that was never billed: it reads as a blank invoice id,
/// which the unbilled half of an activity option includes.
/// </summary>
internal sealed class UnassignedInvoice
{
	public static implicit operator string(UnassignedInvoice This) => string.Empty;
}
