/*
 * Models a case document file as read from the JSON API: a top-level record with a string key, its
 * attributes, and its relationships to other resources. Each record overrides ToString,
 * PrintMembers, GetHashCode and Equals by hand, listing its own properties after whatever the base
 * record contributes. Any property added to a record must therefore be added to all four members,
 * or it will be left out of printing, hashing and equality.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
///     Represents a CasePeer Case Document File.
/// </summary>
public record CaseDocumentFileJson : JsonBase<string, CaseDocumentFileJsonAttributes, CaseDocumentFileJsonRelationships>
{
    /// <summary>
    /// Produces text such as "CaseDocumentFileJson { ... }"; the space before the closing brace is
    /// added only when PrintMembers reports that it wrote something.
    /// </summary>
    public override string ToString()
    {
        var Output = new StringBuilder();

        Output.Append($"{nameof(CaseDocumentFileJson)} {{ ");
        if ( PrintMembers(Output) )
            Output.Append(' ');
        Output.Append('}');

        return Output.ToString();
    }

    /// <summary>
    /// Adds no members of its own, so printing shows only what the base record writes.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
        => base.PrintMembers(builder);

    /// <summary>
    /// Delegates to the base hash, which matches Equals adding no members here.
    /// </summary>
    public override int GetHashCode()
        => base.GetHashCode();

    /// <summary>
    /// Equal when it is the same instance; otherwise equality is decided entirely by the base
    /// record's comparison.
    /// </summary>
    public virtual bool Equals(CaseDocumentFileJson? other)
        => ReferenceEquals(this, other) || base.Equals(other);
}

/// <summary>
///     Represents base properties of a <see cref="CaseDocumentFileJson" />.
/// </summary>
public record CaseDocumentFileJsonAttributes : JsonRecord, ICreated, IModified
{
    /// <summary>
    /// Document name; it is also the value appended to the debugger display.
    /// </summary>
    public string? DocName { get; init; }
    
    public string? Description { get; init; }
    
    public string? File_Type { get; init; }
    
    /// <summary>
    /// Compared against Completed by the file blob endpoint to decide whether a download is
    /// attempted.
    /// </summary>
    public CaseDocumentFileJsonDownloadStatus Download_Status { get; init; }
    
    public CaseDocumentFileJsonStorageProvider Storage_Provider { get; init; }
    
    /// <summary>
    /// Nullable timestamps backing ICreated and IModified; a null value prints as empty text and
    /// hashes to zero through the default comparer.
    /// </summary>
    public DateTimeOffset? Created { get; init; }
    
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(DocName);
    /// <summary>
    /// Same shape as the top-level ToString, but because this PrintMembers always returns true, the
    /// output always ends with " }", e.g. "CaseDocumentFileJsonAttributes { DocName = a, ... }".
    /// </summary>
    public override string ToString()
    {
        var Output = new StringBuilder();

        Output.Append($"{nameof(CaseDocumentFileJsonAttributes)} {{ ");
        if ( PrintMembers(Output) )
            Output.Append(' ');
        Output.Append('}');

        return Output.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma separates the base members from these only when the base wrote any; the list
        // then starts with DocName, and each later property carries its own leading comma.
        if ( base.PrintMembers(builder) )
            builder.Append(", ");

        builder.Append($"{nameof(DocName)} = ");
        builder.Append(DocName);

        builder.Append($", {nameof(Description)} = ");
        builder.Append(Description);

        builder.Append($", {nameof(File_Type)} = ");
        builder.Append(File_Type);

        builder.Append($", {nameof(Download_Status)} = ");
        // Enum values are appended by their name through Append(object).
        builder.Append(Download_Status);

        builder.Append($", {nameof(Storage_Provider)} = ");
        builder.Append(Storage_Provider);

        builder.Append($", {nameof(Created)} = ");
        builder.Append(Created);

        builder.Append($", {nameof(Modified)} = ");
        builder.Append(Modified);

        // Always true, since at least DocName was written.
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
        => ((((((base.GetHashCode() * -1521134295
            + EqualityComparer<string?>.Default.GetHashCode(DocName!)) * -1521134295
            + EqualityComparer<string?>.Default.GetHashCode(Description!)) * -1521134295
            + EqualityComparer<string?>.Default.GetHashCode(File_Type!)) * -1521134295
            + EqualityComparer<CaseDocumentFileJsonDownloadStatus>.Default.GetHashCode(Download_Status)) * -1521134295
            + EqualityComparer<CaseDocumentFileJsonStorageProvider>.Default.GetHashCode(Storage_Provider)) * -1521134295
            + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created!)) * -1521134295
            + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Modified!);
    /// <inheritdoc/>
    public virtual bool Equals(CaseDocumentFileJsonAttributes? other)
        => ReferenceEquals(this, other) ||
        base.Equals(other) &&
        EqualityComparer<string?>.Default.Equals(DocName, other.DocName) &&
        EqualityComparer<string?>.Default.Equals(Description, other.Description) &&
        EqualityComparer<string?>.Default.Equals(File_Type, other.File_Type) &&
        EqualityComparer<CaseDocumentFileJsonDownloadStatus>.Default.Equals(Download_Status, other.Download_Status) &&
        EqualityComparer<CaseDocumentFileJsonStorageProvider>.Default.Equals(Storage_Provider, other.Storage_Provider) &&
        EqualityComparer<DateTimeOffset?>.Default.Equals(Created, other.Created) &&
        EqualityComparer<DateTimeOffset?>.Default.Equals(Modified, other.Modified);
}


/// <summary>
///     Represents linked resources of a <see cref="CaseDocumentFileJson" />.
/// </summary>
public record CaseDocumentFileJsonRelationships : JsonRecord
{
    /// <summary>
    /// Single references to the owning case, the uploader and the containing folder.
    /// </summary>
    public ItemIdReferenceJson<string>? Case { get; init; }

    public ItemIdReferenceJson<string>? Uploader { get; init; }

    public ItemIdReferenceJson<string>? Folder { get; init; }

    /// <summary>
    /// List references to the versions, categories and reviewers of the document.
    /// </summary>
    public ListIdReferenceJson<string>? Versions { get; init; }

    public ListIdReferenceJson<string>? Categories { get; init; }

    public ListIdReferenceJson<string>? Reviewers { get; init; }

    /// <summary>
    /// Printed as "CaseDocumentFileJsonRelationships { Case = ..., ... }" with a space before the
    /// brace, since PrintMembers below always returns true.
    /// </summary>
    public override string ToString()
    {
        var Output = new StringBuilder();

        Output.Append($"{nameof(CaseDocumentFileJsonRelationships)} {{ ");
        if ( PrintMembers(Output) )
            Output.Append(' ');
        Output.Append('}');

        return Output.ToString();
    }

    /// <summary>
    /// Writes the six references in declaration order; each value is appended through its own
    /// ToString, and a null reference appends nothing, leaving "Case = ,".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if ( base.PrintMembers(builder) )
            builder.Append(", ");

        builder.Append($"{nameof(Case)} = ");
        builder.Append(Case);

        builder.Append($", {nameof(Uploader)} = ");
        builder.Append(Uploader);

        builder.Append($", {nameof(Folder)} = ");
        builder.Append(Folder);

        builder.Append($", {nameof(Versions)} = ");
        builder.Append(Versions);

        builder.Append($", {nameof(Categories)} = ");
        builder.Append(Categories);

        builder.Append($", {nameof(Reviewers)} = ");
        builder.Append(Reviewers);

        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
        => (((((base.GetHashCode() * -1521134295
            + EqualityComparer<ItemIdReferenceJson<string>?>.Default.GetHashCode(Case!)) * -1521134295
            + EqualityComparer<ItemIdReferenceJson<string>?>.Default.GetHashCode(Uploader!)) * -1521134295
            + EqualityComparer<ItemIdReferenceJson<string>?>.Default.GetHashCode(Folder!)) * -1521134295
            + EqualityComparer<ListIdReferenceJson<string>?>.Default.GetHashCode(Versions!)) * -1521134295
            + EqualityComparer<ListIdReferenceJson<string>?>.Default.GetHashCode(Categories!)) * -1521134295
            + EqualityComparer<ListIdReferenceJson<string>?>.Default.GetHashCode(Reviewers!);
    /// <inheritdoc/>
    public virtual bool Equals(CaseDocumentFileJsonRelationships? other)
        => ReferenceEquals(this, other) ||
        base.Equals(other) &&
        EqualityComparer<ItemIdReferenceJson<string>?>.Default.Equals(Case, other.Case) &&
        EqualityComparer<ItemIdReferenceJson<string>?>.Default.Equals(Uploader, other.Uploader) &&
        EqualityComparer<ItemIdReferenceJson<string>?>.Default.Equals(Folder, other.Folder) &&
        EqualityComparer<ListIdReferenceJson<string>?>.Default.Equals(Versions, other.Versions) &&
        EqualityComparer<ListIdReferenceJson<string>?>.Default.Equals(Categories, other.Categories) &&
        EqualityComparer<ListIdReferenceJson<string>?>.Default.Equals(Reviewers, other.Reviewers);
}
