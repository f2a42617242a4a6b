namespace UniversalMigrator.Extract.Time59;

/// <summary>
/// The payment kinds that the payment agent gives its receivable payments; the kinds the store
/// already names are its own texts.
/// </summary>
internal static class ArInvoiceConstants
{
	public const string ArPaymentKind_Check = PaymentPacketKind.Check;
	public const string ArPaymentKind_Cash = PaymentPacketKind.Cash;
	public const string ArPaymentKind_Space = "Space";
	public const string ArPaymentKind_Transfer = PaymentPacketKind.WireTransfer;
	public const string ArPaymentKind_Refund = PaymentPacketKind.Refund;
	public const string ArPaymentKind_Move = "Move";
	public const string ArPaymentKind_Void = "Void";
}
