namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// A site is a collection of content, such as documents, and associated members
/// </summary>
public record SiteJson : JsonBase
{
    public string? Guid { get; init; }

    public string? Title { get; init; }

    public string? Description { get; init; }

    public string? Preset { get; init; }

    /// <summary>
    /// Visibility and Role are non-nullable, so a missing value in the JSON reads as the enum's
    /// default.
    /// </summary>
    public SiteJsonVisibility Visibility { get; init; }

    public SiteJsonRole Role { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger view shows the title, then the visibility as a postfix, after whatever the
        // base record adds.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Title)
            .Postfix.Add(Visibility);
    }
}
