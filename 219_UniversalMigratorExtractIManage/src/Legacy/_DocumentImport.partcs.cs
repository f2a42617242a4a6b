/*
 * Reads the highest ACCESS_LOG_ID from ACCESS_LOG as a DocumentFile record, and maps one-character
 * version codes to DocumentFileVersionKind values.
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

/// <summary>
/// Record whose only data is the long Id inherited from LegacyRecord. Its printing, hashing and
/// equality all rest on that base.
/// </summary>
internal record DocumentFile : LegacyRecord<long>
{
    protected override Type EqualityContract => typeof(DocumentFile);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return (base.GetDebuggerDisplayBuilder(Builder));
    }

    /// <summary>
    /// The query aliases the aggregate back to ACCESS_LOG_ID, which is the column name read here.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
    {
        return new DocumentFile
        {
            Id = Context.TryParseLong("ACCESS_LOG_ID"),
        };
    }

    /// <summary>
    /// MAX with no GROUP BY returns a single row. That row's ACCESS_LOG_ID is NULL when ACCESS_LOG
    /// has no rows.
    /// </summary>
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = """
 SELECT MAX(ACCESS_LOG_ID) AS ACCESS_LOG_ID
 FROM ACCESS_LOG
 """;

        return LegacyParser.ListAsync<DocumentFile>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(DocumentFile));
        Builder.Append(" { ");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <inheritdoc/>
    public virtual bool Equals(DocumentFile? other)
    {
        return ReferenceEquals(this, other) || (base.Equals(other));
    }

    [SetsRequiredMembers]
    protected DocumentFile(DocumentFile original) : base(original)
    {
    }

    public DocumentFile()
    {
    }
}

internal static class DocumentFileVersionKinds
{
    /// <summary>
    /// Upper-cases the input with the invariant culture, so "d" and "D" both give Document. Null,
    /// the empty string, multi-character input and any unlisted code all fall through to Unknown,
    /// so no input throws.
    /// </summary>
    public static DocumentFileVersionKind Parse(string? Input)
    {
        DocumentFileVersionKind Result;

        var UpperInput = Input?.ToUpperInvariant();

        // Each code is tested against its exact upper-case single-character form. "-", "N", "Z",
        // "1" and "5" each map to their own value, so they stay distinguishable from Unknown.
        if (UpperInput == "-")
            Result = DocumentFileVersionKind.UnknownP;

        else if (UpperInput == "D")
            Result = DocumentFileVersionKind.Document;

        else if (UpperInput == "N")
            Result = DocumentFileVersionKind.UnknownN;

        else if (UpperInput == "Z")
            Result = DocumentFileVersionKind.UnknownZ;

        else if (UpperInput == "1")
            Result = DocumentFileVersionKind.Unknown1;

        else if (UpperInput == "5")
            Result = DocumentFileVersionKind.Unknown5;

        else
            Result = DocumentFileVersionKind.Unknown;

        return Result;
    }
}
