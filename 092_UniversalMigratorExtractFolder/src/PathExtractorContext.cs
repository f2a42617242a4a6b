/*
 * Immutable snapshot of one position during folder extraction: its depth, full path, collected
 * string and date field values, and the relative path segments gathered so far.
 * ModifyStringFieldExtractorAction returns a with-copy rather than changing it.
 */
namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a location in a folder.
/// </summary>
public record PathExtractorContext : DisplayRecord
{
    private readonly long dt = 0;
    private readonly string du = "";
    /// <summary>
    /// Keyed by field name, so each field holds at most one string, and an unset field is simply
    /// absent.
    /// </summary>
    private readonly ImmutableDictionary<StringFieldName, string> dv = ImmutableDictionary<StringFieldName, string>.Empty;
    private readonly ImmutableDictionary<DateFieldName, DateTimeOffset> dw = ImmutableDictionary<DateFieldName, DateTimeOffset>.Empty;
    private readonly ImmutableList<string> dx = ImmutableList<string>.Empty;

    public long Depth { get => dt; init => dt = value; }
    public string FullPath { get => du; init => du = value; }
    public ImmutableDictionary<StringFieldName, string> StringValues { get => dv; init => dv = value; }
    public ImmutableDictionary<DateFieldName, DateTimeOffset> DateValues { get => dw; init => dw = value; }
    /// <summary>
    /// Represents the accumulated relative path to reach the current location from an initial location.
    /// </summary>
    public ImmutableList<string> RelativePath { get => dx; init => dx = value; }

    /// <summary>
    /// Shows Depth as the id, FullPath as data and RelativePath as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Depth)
            .Data.Add(FullPath)
            .Postfix.Add(RelativePath);
}
