/*
 * Reads PaymentJson records from the payments path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class PaymentEndpoint()
	: JsonEndpoint<PaymentJson>
{
	protected override string GetFragment() => "payments";
}
