/*
 * Describes an invoice as read by System.Text.Json, with nullable members for values the JSON may
 * leave out.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record class
InvoiceJson
:JsonBase<string>
{public string?
 Number{get;init;}
/// <summary>
/// Read through a custom converter instead of the default date handling; Due_Date uses the same
/// converter.
/// </summary>
[JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
public DateTimeOffset?
 Issue_Date{get;init;}
[JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
public DateTimeOffset?
 Due_Date{get;init;}
public decimal?
 Amount_Due{get;init;}
public decimal?
 Total{get;init;}
public InvoiceJsonStatus
 Status{get;init;}
public long?
 Matter_Id{get;init;}
public long?
 Client_Id{get;init;}
/// <summary>
/// Typed as object, so any JSON shape deserializes here as a JsonElement.
/// </summary>
public object?
 Quickbooks_Id{get;init;}
}
