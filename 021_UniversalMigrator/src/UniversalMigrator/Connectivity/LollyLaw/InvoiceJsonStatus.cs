/*
 * Invoice statuses. Only Awaiting_Payment has an explicit JSON name, and Unknown, as value zero,
 * is the default.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LollyLaw;

public enum InvoiceJsonStatus
{
	Unknown ,

	[JsonStringEnumMemberName(@"awaiting_payment")] Awaiting_Payment ,

	Paid ,
	Closed ,
	Draft ,
}
