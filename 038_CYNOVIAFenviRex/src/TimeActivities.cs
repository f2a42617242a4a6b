/*
 * Maps the time entry resource at "rest/timeentries": TimeActivityJson and its foreign keys hold
 * what is read back, and TimeActivityRequest builds the body that is sent. The request copies its
 * Optionals into an ExpandoObject through AddProperty in GetNextContent. The enum and the three
 * link ids get StringValue and the flag gets BoolValue, each of these with true as a fourth
 * argument.
 */
using System.Dynamic;

namespace CYNOVIA.FenviRex;

public class TimeActivityEndpoint : Endpoint<TimeActivityRequest, long, TimeActivityJson>
{
    public override string Fragment => "rest/timeentries";
}

public record TimeActivityForeignKeysJson : ForeignKeysJson
{
    public long? Task { get; init; }
    public long? QuickCode { get; init; }
    public long? CreatedBy { get; init; }
    public long? Owner { get; init; }
    public long? Action { get; init; }
    public long? Rate { get; init; }
    public long? PhoneRecord { get; init; }
    /// <summary>
    /// Unlike the other keys, these three codes are strings rather than numeric ids.
    /// </summary>
    public string? UtbmsActivityCode { get; init; }
    public string? UtbmsTaskCode { get; init; }
    public string? UtbmsTimekeeperCode { get; init; }
}

/// <summary>
/// A time entry as read from the service.
/// </summary>
public record TimeActivityJson : JsonBase<long, TimeActivityForeignKeysJson>
{
    public string? Description { get; init; }
    public DateTimeOffset? TimestampDate { get; init; }
    /// <summary>
    /// This is non-nullable, so with System.Text.Json a missing field reads as 0; the request side
    /// uses decimal? for the same value.
    /// </summary>
    public double BillableHours { get; init; }
    public decimal? RateUnitPrice { get; init; }
    /// <summary>
    /// Also non-nullable, so an absent amount reads as 0 rather than null.
    /// </summary>
    public decimal BillableAmount { get; init; }
    public TimeActivityBillingBehavior BillingBehavior { get; init; }

    /// <summary>
    /// The service sends the flag as "T"/"F".
    /// </summary>
    [JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool IsBillable { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Description);
}

/// <summary>
/// Body for creating a time entry; only assigned Optionals are written. The owner, matter and rate
/// go in as links, the billing behaviour by its name and the flag as "T"/"F".
/// </summary>
public class TimeActivityRequest : RequestBase
{
    /// <summary>
    /// Sent under links.owner, so the owner link carries this contact id.
    /// </summary>
    public Optional<long?> Contact_Id { get; set; } = new();
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<long?> Rate_Id { get; set; } = new();
    public Optional<TimeActivityBillingBehavior> BillingBehavior { get; set; } = new();
    public Optional<decimal?> ActualHours { get; set; } = new();
    public Optional<decimal?> BillableHours { get; set; } = new();
    public Optional<decimal?> RateUnitPrice { get; set; } = new();
    public Optional<decimal?> BillableAmount { get; set; } = new();
    public Optional<bool?> IsBillable { get; set; } = new();
    public Optional<DateTimeOffset?> TimestampDate { get; set; } = new();
    public Optional<string> Description { get; set; } = new();

    /// <summary>
    /// The second argument is the wire name the service reads. The last five calls pass a converter
    /// and true, unlike the plain date, text and number fields above them.
    /// </summary>
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddProperty(TimestampDate, "timestampDate")
            .AddProperty(Description, "description")
            .AddProperty(ActualHours, "actualHours")
            .AddProperty(BillableHours, "billableHours")
            .AddProperty(RateUnitPrice, "rateUnitPrice")
            .AddProperty(BillableAmount, "billableAmount")
            .AddProperty(BillingBehavior, "billingBehavior", StringValue, true)
            .AddProperty(IsBillable, "isBillable", BoolValue, true)
            .AddProperty(Contact_Id, "links.owner", StringValue, true)
            .AddProperty(Matter_Id, "links.action", StringValue, true)
            .AddProperty(Rate_Id, "links.rate", StringValue, true);
}
