using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Legacy;

using static DocumentFileVersion.Resources;


/// <summary>
/// Represents a document, as reported by the registers.
/// </summary>
internal partial record DocumentFileVersion : LegacyRecord<long>
{
    /// <summary>
    /// The reference code of the <see cref="DocumentFileVersion"/>.
    /// </summary>
    public required long ReferenceCode { get; init; }

    /// <summary>
    /// The version of the <see cref="DocumentFileVersion"/>.
    /// </summary>
    public required long Version { get; init; }

    /// <summary>
    /// The subject of the <see cref="DocumentFileVersion"/>.
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// The description of the <see cref="DocumentFileVersion"/>.
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// The reference code to the document category of the <see cref="DocumentFileVersion"/>.
    /// </summary>
    public required string ReferenceCode_DocumentCategory { get; init; }

    /// <summary>
    /// The reference code to the client to which the <see cref="DocumentFileVersion"/> is related.
    /// </summary>
    public required string ReferenceCode_Client { get; init; }

    /// <summary>
    /// The reference code to the matter to which the <see cref="DocumentFileVersion"/> is related.
    /// </summary>
    public required string ReferenceCode_Matter { get; init; }

    /// <summary>
    /// The date when the <see cref="DocumentFileVersion"/> was created.
    /// </summary>
    public required DateTime? File_Date { get; init; }

    /// <summary>
    /// The extension, or <see langword="null"/>.
    /// </summary>
    public required string Extension { get; init; }

    /// <summary>
    /// Whether the <see cref="DocumentFileVersion"/> has been deleted.
    /// </summary>
    public required bool IsDeleted { get; init; }

    /// <summary>
    /// The content of the <see cref="DocumentFileVersion"/>.
    /// </summary>
    public required TemporaryFile Content { get; init; }

    /// <summary>
    /// Gets a <see cref="DisplayBuilder"/>.
    /// </summary>
    /// <returns>
    /// The display builder.
    /// </returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
    {
        // The debugger display adds only the subject to whatever the base record shows.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject);
    }


    /// <summary>
    /// Parses a <see cref="DocumentFileVersion"/>.
    /// </summary>
    /// <param name="Context">
    /// The context.
    /// </param>
    /// <returns>
    /// The parsed <see cref="DocumentFileVersion"/>.
    /// </returns>
    static DocumentFileVersion Parser(DataReaderParserContext Context)
    {
        // Only one leading dot is removed, so ".pdf" becomes "pdf" and "..pdf" becomes ".pdf"; a
        // value without a dot is kept as it is. This matches the handling in DocumentFile, so
        // extensions from both sources compare equal.
        var Extension = Context.TryParseString(Resources.Extension_ColumnName, true);
        if (Extension.StartsWith(".", StringComparison.InvariantCultureIgnoreCase))
        {
            Extension = Extension.Substring(1);
        }

        // Each row yields its own record with its own content file. Placeholder dates become null
        // through OldIsNull.
        return new()
        {
            Id = Context.EntryId(Resources.Id_ColumnName),
            ReferenceCode = Context.TryParseLong(ReferenceCode_ColumnName),
            Version = Context.TryParseLong(Version_ColumnName),
            Subject = Context.TryParseString(Subject_ColumnName, true),
            Description = Context.TryParseString(Description_ColumnName, true),
            ReferenceCode_DocumentCategory = Context.TryParseString(ReferenceCode_DocumentCategory_ColumnName, true),
            ReferenceCode_Client = Context.TryParseString(ReferenceCode_Client_ColumnName, true),
            ReferenceCode_Matter = Context.TryParseString(ReferenceCode_Matter_ColumnName, true),
            Extension = Extension,
            IsDeleted = Context.TryParseBoolYN(IsDeleted_ColumnName),
            File_Date = Context.TryParseDateTime(File_Date_ColumnName).OldIsNull(),
            Content = Context.TryParseTemporaryFile(Content_ColumnName),
        };
    }

    /// <summary>
    /// Gets an <see cref="IAsyncEnumerable{T}"/> of <see cref="DocumentFileVersion"/>.
    /// </summary>
    /// <param name="ConnectionString">
    /// The connection string.
    /// </param>
    /// <param name="ConnectionType">
    /// The connection type.
    /// </param>
    /// <param name="Token">
    /// The token.
    /// </param>
    /// <returns>
    /// The async enumerable.
    /// </returns>
    public static IAsyncEnumerable<DocumentFileVersion> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Unlike DocumentFile, there is no ordering or deduplication here. Every stored version is
        // returned, deleted ones included, so one reference code can appear many times. Callers
        // that need one entry per document must pick the version themselves, using IsDeleted and
        // Version.
        var Columns = Resources.Columns;
        return LegacyParser
            .ListAsync(ConnectionString, ConnectionType, Parser, Columns, Token);
    }
}
