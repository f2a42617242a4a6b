/*
 * Describes an entry in a matter's document tree: beyond the base string id it holds a link, the
 * matter id, the parent folder id and a name, all optional. DocumentFileItemJson derives from it
 * to add file details. Its text, hash and equality members extend the base record's members with
 * these four values.
 */
using static System.DisplayBuilder;
using static System.StringExtensions;
using System.Text;

namespace UniversalMigrator.Connectivity.Pelvato;

public record DocumentContentItem : IdRecord<string>
{
    public string? Href { get; init; }

    public string? MatterId { get; init; }

    public string? ParentFolderId { get; init; }

    public string? Name { get; init; }

    /// <summary>
    /// Only the base display is returned, so none of the four values here shows in the debugger.
    /// DocumentFileItemJson adds the name and extension itself.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        Builder = base.GetDebuggerDisplayBuilder(Builder);
        return Builder;
    }

    #region Automatic

    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append($$"""
            {{GetType().GetErrorName()}} {
            """);

        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return $$"""{{Builder}}""";
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append($" ");
        builder.Append($$"""Href = {{Href}}""");
        builder.Append($$""", MatterId = {{MatterId}}""");
        builder.Append($$""", ParentFolderId = {{ParentFolderId}}""");
        builder.Append($$""", Name = {{Name}}""");
        return true;
    }

    /// <summary>
    /// The hash starts from the base hash, which covers the id, then multiplies by -1521134295 and
    /// adds each of the four strings in order. Overflow wraps, and null strings add 0.
    /// </summary>
    public override int GetHashCode()
        => unchecked((((
        base.GetHashCode() * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Href)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(MatterId)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ParentFolderId)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Name));

    protected override Type EqualityContract
        => typeof(DocumentContentItem);
    #endregion
};
