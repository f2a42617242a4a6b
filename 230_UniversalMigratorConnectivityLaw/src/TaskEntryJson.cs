using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// A TaskEntryJson
/// </summary>
public record TaskEntryJson : JsonBase<String>
{
    /// <summary>
    /// Gets the value of the <see cref="Item_Id" /> property
    /// </summary>
    public Int64 Item_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Name" /> property
    /// </summary>
    public String Name { get; init; } = null!;
    /// <summary>
    /// Gets the value of the <see cref="Due_Date" /> property
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Due_Date { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Start_Date" /> property
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Start_Date { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Is_Completed" /> property
    /// </summary>
    public Boolean? Is_Completed { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Is_Custom_Time" /> property
    /// </summary>
    public Boolean? Is_Custom_Time { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Created_By" /> property
    /// </summary>
    public Int64? Created_By { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Matter_Id" /> property
    /// </summary>
    public Int64? Matter_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Is_Private" /> property
    /// </summary>
    public Boolean? Is_Private { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Assign_Id" /> property
    /// </summary>
    public ImmutableArray<String>? Assign_Id { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Tags" /> property
    /// </summary>
    [JsonConverter(typeof(EmbeddedJsonConverter<ApiClientSerializer>))]
    public ImmutableArray<TagJson>? Tags { get; init; }

    /// <summary>
    /// Gets a debugger-friendly display string for the instance
    /// </summary>
    /// <returns>The <see cref="DisplayBuilder" /> representing this instance</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
