using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// A ActivityJson
/// </summary>
public abstract record ActivityJson : JsonBase<String>
{
    /// <summary>
    /// Gets the value of the <see cref="Rate" /> property
    /// </summary>
    public Decimal? Rate { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Total" /> property
    /// </summary>
    public Decimal? Total { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Date" /> property
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Date { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Created_At" /> property
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Created_At { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Updated_At" /> property
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Updated_At { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="User_Id" /> property
    /// </summary>
    public Int64? User_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Created_By" /> property
    /// </summary>
    public Int64? Created_By { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Team_Id" /> property
    /// </summary>
    public Int64? Team_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Invoice_Id" /> property
    /// </summary>
    public String? Invoice_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Matter_Id" /> property
    /// </summary>
    public Int64? Matter_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Activity_Id" /> property
    /// </summary>
    public String? Activity_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Activity_Task_Id" /> property
    /// </summary>
    public Int64? Activity_Task_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Real_Timestamp" /> property
    /// </summary>
    public Int64? Real_Timestamp { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Is_Non_Billable" /> property
    /// </summary>
    public Boolean? Is_Non_Billable { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Discount_Value" /> property
    /// </summary>
    public Decimal? Discount_Value { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Discount_Type" /> property
    /// </summary>
    public ActivityJsonDiscountType? Discount_Type { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Line_Discount_Total" /> property
    /// </summary>
    public Decimal? Line_Discount_Total { get; init; }

    /// <summary>
    /// Gets a debugger-friendly display string for the instance
    /// </summary>
    /// <returns>The <see cref="DisplayBuilder" /> representing this instance</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(Total);
}
