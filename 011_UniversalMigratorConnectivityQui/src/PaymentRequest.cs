/*
 * Builds a payment request body whose only field, SyncToken, goes into an ExpandoObject under that
 * key.
 */
using System.Dynamic;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record PaymentRequest: 
	RequestBase, IRequest<PaymentJson>
{
	public Optional<string> SyncToken 
	{
		get;
		init => field = value;
	} 

	protected override object? GetNextContent()
		=> new ExpandoObject()
			.AddProperty(SyncToken, "SyncToken");
}
