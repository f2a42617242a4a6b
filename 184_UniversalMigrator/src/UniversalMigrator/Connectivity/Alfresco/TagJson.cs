namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// A tag is an unordered string (limit 255 chars) which can be applied to a node to help categorise content.
/// A tag is case-insensitive - when it is created it is be converted to lower case.
/// Tag matching for FTS or cmis search is whole term and case-insensitive, for example, matching &quot;Meeting&quot; will also match &quot;meeting&quot; but not &quot;meetings&quot;.
/// </summary>
public record TagJson : JsonBase
{
    /// <summary>
    /// Null when the response leaves the tag out.
    /// </summary>
    public string? Tag { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger view adds only the tag text to the base display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Tag);
    }
}
