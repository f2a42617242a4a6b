/*
 * Supplies request content that is always an empty ExpandoObject with no fields.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using Nito.AsyncEx;

namespace CYNOVIA.FenviRex;

public class InvoiceRequest
	: RequestBase
	{

	protected override object GetNextContent () =>
		new ExpandoObject();

	}
