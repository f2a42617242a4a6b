using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     A single record for an event item in Events Calendar add-in in Yapp to a be included in a Page Web Page Gallery control.
///     In Yapp, this can be recognized by the status of Featured, Feed, or Calendar icons in the control settings.
/// </summary>
/// <remarks>
///     <para>
///         Additional properties may be added which are not being read by this connectivity adapter.
///     </para>
/// </remarks>
public record EventJsonAttributes : DynamicJsonAttributes
{
    public string Title { get; init; }
    public string Location { get; init; }
    public string Address { get; init; }
    /// <summary>
    /// Typed as object, so any JSON value here binds without a fixed shape; callers must check what
    /// they get.
    /// </summary>
    public object Description { get; init; }

    /// <summary>
    /// Kept as the raw string; DynamicJsonDate turns it into dates, either one stamp or a dashed
    /// range.
    /// </summary>
    [JsonPropertyName("date-and-time")]
    public string DateAndTime { get; init; }

    /// <summary>
    /// Appends the title to the base debugger display, so events can be told apart while inspecting
    /// lists in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
    }
}
