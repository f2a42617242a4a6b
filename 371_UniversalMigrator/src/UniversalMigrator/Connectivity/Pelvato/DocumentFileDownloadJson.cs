using System.Linq;
using static System.DisplayBuilder;
using static System.StringExtensions;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Represents information required to download a file from a remote
/// server.
/// </summary>
/// <remarks>This record encapsulates the URL from which a file can be
/// downloaded. It is immutable and can be used as a parameter or return value in
/// file download operations to ensure consistent handling of download
/// locations.</remarks>
public record DocumentFileDownloadJson : JsonRecord
{
    /// <summary>
    /// Gets the hypertext reference associated with this instance.
    /// </summary>
    public string? Href { get; init; }

    /// <summary>
    /// The download href is put in the debugger view's data section after the base content.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        Builder = base.GetDebuggerDisplayBuilder(Builder);
        Builder.Data.Add(Href);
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
        return true;
    }

    /// <summary>
    /// With a single field, there is one multiply-and-add step after the base hash.
    /// </summary>
    public override int GetHashCode()
        => unchecked(
        base.GetHashCode() * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Href));

    /// <summary>
    /// This keeps download records from comparing equal to other JsonRecords that happen to hold an
    /// Href.
    /// </summary>
    protected override Type EqualityContract
        => typeof(DocumentFileDownloadJson);
    #endregion
};
