/*
 * Maps a time-activity JSON object onto an immutable record, using System.Text.Json property names
 * that differ from the C# names. Separate hour, minute and second fields are read from JSON and
 * combined on demand into the Duration and Break spans, which are not themselves serialized.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record TimeActivityJson : JsonBase
{
    [JsonPropertyName("ClassRef")]
    public RefJson? ClassId { get; init; }

    [JsonPropertyName("CustomerRef")]
    public RefJson? CustomerId { get; init; }

    [JsonPropertyName("DepartmentRef")]
    public RefJson? DepartmentId { get; init; }

    [JsonPropertyName("EmployeeRef")]
    public RefJson EmployeeId { get; init; }

    [JsonPropertyName("ItemRef")]
    public RefJson ItemId { get; init; }

    [JsonPropertyName("PayrollItemRef")]
    public RefJson PayrollItemId { get; init; }

    [JsonPropertyName("ProjectRef")]
    public RefJson? ProjectId { get; init; }

    [JsonPropertyName("VendorRef")]
    public RefJson? VendorId { get; init; }

    [JsonPropertyName("TxnDate")]
    public DateOnly Date { get; init; }

    /// <summary>
    /// StartTime and EndTime are optional and are not checked against the Hours, Minutes and
    /// Seconds fields here.
    /// </summary>
    [JsonPropertyName("StartTime")]
    public DateTimeOffset? DateFrom { get; init; }

    [JsonPropertyName("EndTime")]
    public DateTimeOffset? DateTill { get; init; }

    [JsonPropertyName("HourlyRate")]
    public decimal? Rate { get; init; }

    [JsonPropertyName("CostRate")]
    public decimal? Cost { get; init; }

    [JsonPropertyName("Taxable")]
    public bool IsTaxable { get; init; }

    [JsonPropertyName("BillableStatus")]
    public BillableStatus Billable { get; init; }

    [JsonPropertyName("Description")]
    public string? Description { get; init; }

    [JsonPropertyName("NameOf")]
    public EmployeeOrVendor? PerformedBy { get; init; }

    [JsonIgnore]
    public TimeSpan Duration => new(Duration_Hours, Duration_Minutes, Duration_Seconds);

    [JsonPropertyName("Hours")]
    public int Duration_Hours { get; init; }

    [JsonPropertyName("Minutes")]
    public int Duration_Minutes { get; init; }

    [JsonPropertyName("Seconds")]
    public int Duration_Seconds { get; init; }

    [JsonIgnore]
    public TimeSpan Break => new(Break_Hours, Break_Minutes, Break_Seconds);

    [JsonPropertyName("BreakHours")]
    public int Break_Hours { get; init; }

    [JsonPropertyName("BreakMinutes")]
    public int Break_Minutes { get; init; }

    [JsonPropertyName("BreakSeconds")]
    public int Break_Seconds { get; init; }

    /// <summary>
    /// Adds Description after whatever the base builder already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}
