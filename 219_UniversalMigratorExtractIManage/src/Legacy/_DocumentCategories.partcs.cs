/*
 * Reads document classes from DOC_CLASS and subclasses from DOC_SUBCLASS into immutable records.
 * Each ListAsync passes a fixed SQL text and a private row Parser to LegacyParser.ListAsync.
 * DocumentCategory1 is keyed by DOC_CLASS_ID alone. DocumentCategory2 is keyed by the pair
 * DOC_CLASS_ID and SUBCLASS_ID, and also keeps DOC_CLASS_ID in DocumentCategory1Id, where it
 * matches the Id of the parent DocumentCategory1. Printing, hashing, equality and copying chain to
 * LegacyRecord, with each type adding only its own fields.
 */
namespace UniversalMigrator.Extract.IManage.Legacy;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record DocumentCategory1 : LegacyRecord<string>
{
    /// <summary>
    /// Makes the runtime type part of equality, so a DocumentCategory1 never equals an instance of
    /// another record type.
    /// </summary>
    protected override Type EqualityContract => typeof(DocumentCategory1);

    /// <remarks>Data type: <c>String</c>[255]</remarks>
    public required string ReferenceCode { get; init; }

    /// <remarks>Data type: <c>String</c>[255]</remarks>
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return (base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject));
    }

    /// <summary>
    /// DOC_CLASS_ID is read twice, for Id and for ReferenceCode, with different second arguments.
    /// NAME becomes Subject.
    /// </summary>
    private static DocumentCategory1 Parser(DataReaderParserContext Context)
    {
        return new DocumentCategory1
        {
            Id = Context.TryParseString("DOC_CLASS_ID", false),
            ReferenceCode = Context.TryParseString("DOC_CLASS_ID", true),
            Subject = Context.TryParseString("NAME", true),
        };
    }

    public static IAsyncEnumerable<DocumentCategory1> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Selects only the two columns that Parser reads. Any new field read in Parser needs its
        // column added here as well.
        var Query = """
 SELECT DOC_CLASS_ID, NAME FROM DOC_CLASS
 """;

        return LegacyParser.ListAsync<DocumentCategory1>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(DocumentCategory1));
        Builder.Append(" { ");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " separator is written only if LegacyRecord printed something. Returning true
        // tells a caller or derived type that members were written.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("ReferenceCode = ");
        builder.Append(ReferenceCode);
        builder.Append(", Subject = ");
        builder.Append(Subject);
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds ReferenceCode and then Subject into the base hash, matching the fields that Equals
        // compares, so equal records hash alike.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Subject);
    }

    /// <inheritdoc/>
    public virtual bool Equals(DocumentCategory1? other)
    {
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(ReferenceCode, other.ReferenceCode) && EqualityComparer<string>.Default.Equals(Subject, other.Subject));
    }

    [SetsRequiredMembers]
    protected DocumentCategory1(DocumentCategory1 original) : base(original)
    {
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
    }

    public DocumentCategory1()
    {
    }
}

/// <summary>
/// Subclass row keyed by a tuple of class id and subclass id. The same SUBCLASS_ID under two
/// different classes therefore gives two distinct keys.
/// </summary>
internal record DocumentCategory2 : LegacyRecord<(string, string)>
{
    protected override Type EqualityContract => typeof(DocumentCategory2);

    public required string DocumentCategory1Id { get; init; }

    /// <remarks>Data type: <c>String</c>[255]</remarks>
    public required string ReferenceCode { get; init; }

    /// <remarks>Data type: <c>String</c>[255]</remarks>
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return (base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject));
    }

    /// <summary>
    /// DOC_CLASS_ID is read once and used both in the tuple Id and as DocumentCategory1Id, so the
    /// two always agree. SUBCLASS_ID is read twice, once for the key and once for ReferenceCode,
    /// with different second arguments.
    /// </summary>
    private static DocumentCategory2 Parser(DataReaderParserContext Context)
    {
        var DocumentClassId = Context.TryParseString("DOC_CLASS_ID", false);
        var DocumentCategoryId = Context.TryParseString("SUBCLASS_ID", false);

        var Model = new DocumentCategory2
        {
            Id = (DocumentClassId, DocumentCategoryId),
            DocumentCategory1Id = DocumentClassId,
            ReferenceCode = Context.TryParseString("SUBCLASS_ID", true),
            Subject = Context.TryParseString("NAME", true),
        };

        return Model;
    }

    public static IAsyncEnumerable<DocumentCategory2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Selects exactly the three columns Parser reads, with no filter, so every subclass row is
        // listed.
        var Query = """
 SELECT DOC_CLASS_ID, SUBCLASS_ID, NAME
 FROM DOC_SUBCLASS
 """;

        return LegacyParser.ListAsync<DocumentCategory2>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(DocumentCategory2));
        Builder.Append(" { ");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("DocumentCategory1Id = ");
        builder.Append(DocumentCategory1Id);
        builder.Append(", ReferenceCode = ");
        builder.Append(ReferenceCode);
        builder.Append(", Subject = ");
        builder.Append(Subject);
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        return ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DocumentCategory1Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Subject);
    }

    /// <inheritdoc/>
    public virtual bool Equals(DocumentCategory2? other)
    {
        // The tuple Id is checked by base equality. DocumentCategory1Id, ReferenceCode and Subject
        // are then compared with ordinal string equality.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(DocumentCategory1Id, other.DocumentCategory1Id) && EqualityComparer<string>.Default.Equals(ReferenceCode, other.ReferenceCode) && EqualityComparer<string>.Default.Equals(Subject, other.Subject));
    }

    /// <summary>
    /// Used by with-expressions. It copies every field this type declares, and SetsRequiredMembers
    /// lets the clone count as initialized.
    /// </summary>
    [SetsRequiredMembers]
    protected DocumentCategory2(DocumentCategory2 original) : base(original)
    {
        DocumentCategory1Id = original.DocumentCategory1Id;
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
    }

    public DocumentCategory2()
    {
    }
}
