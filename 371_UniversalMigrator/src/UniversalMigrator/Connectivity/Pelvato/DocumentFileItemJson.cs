using System.Linq;
using static System.DisplayBuilder;
using static System.StringExtensions;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Represents a file item, including its metadata and relationships to
/// folders and download information.
/// </summary>
/// <remarks>This record extends <see cref="DocumentContentItem"/> to include file-specific
/// properties such as folder association, file extension, ownership, creation
/// and modification dates, size, and download and additional data. It is
/// immutable and suitable for use in file management scenarios where file
/// metadata needs to be serialized or transferred.</remarks>
public record DocumentFileItemJson : DocumentContentItem
{
    /// <summary>
    /// Gets the folder that contains this document file item.
    /// </summary>
    public DocumentFolderItemJson? Folder { get; init; }

    /// <summary>
    /// Gets the file extension associated with the file.
    /// </summary>
    public string? FileExtension { get; init; }

    /// <summary>
    /// Gets the identifier of the owner associated with this instance.
    /// </summary>
    public string? OwnerId { get; init; }

    /// <summary>
    /// Gets the date and time when the item was created, or null if the creation date is not specified.
    /// </summary>
    public DateTime? DateCreated { get; init; }

    /// <summary>
    /// Gets the date and time when the item was last modified, if available.
    /// </summary>
    public DateTime? DateModified { get; init; }

    /// <summary>
    /// Gets the size of the item in bytes.
    /// </summary>
    public long SizeBytes { get; init; }

    /// <summary>
    /// Gets the download information for the current file.
    /// </summary>
    public DocumentFileDownloadJson? DownloadInfo { get; init; }

    /// <summary>
    /// Gets additional data associated with the file.
    /// </summary>
    public DocumentFileAdditionalJson? AdditionalData { get; init; }

    /// <summary>
    /// Blank parts are dropped before the join. For example, Name "brief" and FileExtension "pdf"
    /// give "brief.pdf", and a missing extension leaves just the name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        Builder = base.GetDebuggerDisplayBuilder(Builder);
        Builder.Data.Add(new string?[] { Name, FileExtension }.WhereIsNotBlank().JoinDot(1));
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

    /// <summary>
    /// Folder and the nested records are printed through their own ToString, so the output grows
    /// with the nesting.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append($" ");
        builder.Append($$"""Folder = {{Folder}}""");
        builder.Append($$""", FileExtension = {{FileExtension}}""");
        builder.Append($$""", OwnerId = {{OwnerId}}""");
        // The DateTime values print in the current culture's format, so the text varies from
        // machine to machine.
        builder.Append($$""", DateCreated = {{DateCreated}}""");
        builder.Append($$""", DateModified = {{DateModified}}""");
        // SizeBytes is not nullable, so a missing JSON value reads as 0 and cannot be told apart
        // from an empty file.
        builder.Append($$""", SizeBytes = {{SizeBytes}}""");
        builder.Append($$""", DownloadInfo = {{DownloadInfo}}""");
        builder.Append($$""", AdditionalData = {{AdditionalData}}""");
        return true;
    }

    /// <summary>
    /// The hash covers the nested Folder, DownloadInfo and AdditionalData by value, so two files
    /// with equal nested records hash alike.
    /// </summary>
    public override int GetHashCode()
        => unchecked((
        (((
        (((
        base.GetHashCode() * -1521134295
        + System.Collections.Generic.EqualityComparer<DocumentFolderItemJson?>.Default.GetHashCode(Folder)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(FileExtension)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(OwnerId)) * -1521134295
        + System.Collections.Generic.EqualityComparer<DateTime?>.Default.GetHashCode(DateCreated)) * -1521134295
        + System.Collections.Generic.EqualityComparer<DateTime?>.Default.GetHashCode(DateModified)) * -1521134295
        + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(SizeBytes)) * -1521134295
        + System.Collections.Generic.EqualityComparer<DocumentFileDownloadJson?>.Default.GetHashCode(DownloadInfo)) * -1521134295
        + System.Collections.Generic.EqualityComparer<DocumentFileAdditionalJson?>.Default.GetHashCode(AdditionalData));

    /// <summary>
    /// This keeps a file item from comparing equal to a plain DocumentContentItem with the same
    /// base fields.
    /// </summary>
    protected override Type EqualityContract
        => typeof(DocumentFileItemJson);
    #endregion
};
