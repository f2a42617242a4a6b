/*
 * Binds InvoiceRequest, long keys and InvoiceJson to the Endpoint base and gives it the path
 * fragment rest/bills.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using Nito.AsyncEx;

namespace CYNOVIA.FenviRex;

public class InvoiceEndpoint
	: Endpoint<InvoiceRequest, long, InvoiceJson>
	{

	public override string Fragment => "rest/bills";

	}
