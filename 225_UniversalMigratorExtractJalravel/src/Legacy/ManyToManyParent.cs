/*
 * The parent side of a many-to-many link, holding the link id, an uppercased attribute key and the
 * attribute as read.
 */
namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal record ManyToManyParent : DisplayRecord
{
    public required long LinkId { get; init; }
    public required string AttributeId { get; init; }
    public required string AttributeName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add($"[{LinkId}] '{AttributeId}'");
    }

    /// <summary>
    /// Create builds a parent without a data reader; a null Attribute gives empty strings, and
    /// "Colour" gives AttributeId "COLOUR" and AttributeName "Colour", matching the keys built by
    /// ManyToMany.Parser.
    /// </summary>
    public static ManyToManyParent Create(long LinkId, string? Type, string? Attribute)
    {
        var attributeId = Attribute?.ToUpperInvariant() ?? string.Empty;
        var attributeName = Attribute ?? string.Empty;

        return new ManyToManyParent
        {
            LinkId = LinkId,
            AttributeId = attributeId,
            AttributeName = attributeName
        };
    }
}
