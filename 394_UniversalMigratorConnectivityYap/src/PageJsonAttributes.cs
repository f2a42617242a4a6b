using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     A single record for an Yapp page item add-in in Yapp to a site including in a gallery control.
/// </summary>
/// <remarks>
///     <para>
///         Additional properties may be added which are not being read by this connectivity adapter.
///     </para>
/// </remarks>
public record PageJsonAttributes : DynamicJsonAttributes
{
    public string Slug { get; init; }
    public string Title { get; init; }
    public string Icon { get; init; }

    /// <summary>
    /// The JSON "short-title" field binds to Summary, so renaming the property keeps the mapping.
    /// </summary>
    [JsonPropertyName("short-title")]
    public string Summary { get; init; }

    /// <summary>
    /// Appends the page title to the base debugger display so pages can be told apart when
    /// inspected.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
    }
}
