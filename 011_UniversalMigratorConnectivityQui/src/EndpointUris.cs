/*
 * Maps each record JSON type to its resource name, which serves both as the REST path segment and
 * as the table name in queries; a type not listed here cannot be used by any endpoint.
 */
using System.Collections.Frozen;
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public static class EndpointUris
{
	public static FrozenDictionary<Type, string> Uris { get; } =
		new (Type Type, string Uri)[]
		{
			(typeof(AccountJson), "account"),
			(typeof(AttachmentJson), "attachable"),
			(typeof(CustomerJson), "customer"),
			(typeof(CustomerTypeJson), "customertype"),
			(typeof(DepartmentJson), "department"),
			(typeof(EmployeeJson), "employee"),
			(typeof(InvoiceJson), "invoice"),
			(typeof(ItemJson), "item"),
			(typeof(PaymentJson), "payment"),
			(typeof(PaymentMethodJson), "paymentmethod"),
			(typeof(PurchaseJson), "purchase"),
			(typeof(TaxAgencyJson), "taxagency"),
			(typeof(TermJson), "term"),
			(typeof(TimeActivityJson), "timeactivity"),
			(typeof(VendorJson), "vendor"),
		}
		.ToFrozenDictionary(x => x.Type, x => x.Uri);

	/// <summary>
	/// Throws NotImplementedException with the message "T" when the type is missing or maps to a
	/// blank name; for example, ForType&lt;InvoiceJson&gt;() gives "invoice".
	/// </summary>
	public static string ForType<T>()
	{
		var Result = Uris.TryGetValue(typeof(T));

		if (Result.IsBlank())
			throw new NotImplementedException("T");

		return Result;
	}
}
