/*
 * Builds a payment-method request body by adding each Optional field to an ExpandoObject under its
 * JSON key.
 */
using System.Dynamic;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record PaymentMethodRequest:
	RequestBase, IRequest<PaymentMethodJson>
{
	public Optional<string> SyncToken
	{
		get;
		init => field = value;
	}

	public Optional<PaymentMethodType> Type
	{
		get;
		init => field = value;
	}

	public Optional<string> Name
	{
		get;
		init => field = value;
	}

	public Optional<bool> IsActive
	{
		get;
		init => field = value;
	}

	/// <summary>
	/// The keys differ from two property names: Type goes under PaymentMethodType and IsActive
	/// under Active.
	/// </summary>
	protected override object? GetNextContent()
		=> new ExpandoObject()
			.AddProperty(SyncToken, "SyncToken")
			.AddProperty(Type, "PaymentMethodType")
			.AddProperty(Name, "Name")
			.AddProperty(IsActive, "Active");
}
