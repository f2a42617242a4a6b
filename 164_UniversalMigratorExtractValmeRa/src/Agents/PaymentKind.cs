namespace UniversalMigrator.Extract.ValmeRa.Agents;

/// <summary>
/// The payment kinds that the payment agent starts from, as the store's payment kinds name them.
/// </summary>
internal static class PaymentKind
{
	public static string Refund() => PaymentPacketKind.Refund;
}
