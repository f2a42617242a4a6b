using System.Data;
using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Legacy;

using static DocumentFile.Resources;


/// <summary>
/// Represents a document, as reported by the registers.
/// </summary>
/// <remarks>
/// <para>
/// This document is deduplicated by reference code, as the version was disregarded.
/// </para>
/// </remarks>
internal partial record DocumentFile : LegacyRecord<long>
{
    /// <summary>
    /// The reference code of the <see cref="DocumentFile"/>.
    /// </summary>
    public required long ReferenceCode { get; init; }

    /// <summary>
    /// The version of the <see cref="DocumentFile"/>.
    /// </summary>
    public required long Version { get; init; }

    /// <summary>
    /// The subject of the <see cref="DocumentFile"/>.
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// The reference code to the document category of the <see cref="DocumentFile"/>.
    /// </summary>
    public required string ReferenceCode_DocumentCategory { get; init; }

    /// <summary>
    /// The reference code to the client to which the <see cref="DocumentFile"/> is related.
    /// </summary>
    public required string ReferenceCode_Client { get; init; }

    /// <summary>
    /// The reference code to the matter to which the <see cref="DocumentFile"/> is related.
    /// </summary>
    public required string ReferenceCode_Matter { get; init; }

    /// <summary>
    /// The date when the <see cref="DocumentFile"/> was created.
    /// </summary>
    public required DateTime? File_Date { get; init; }

    /// <summary>
    /// The extension, or <see langword="null"/>.
    /// </summary>
    public required string Extension { get; init; }

    /// <summary>
    /// Whether the <see cref="DocumentFile"/> has been deleted.
    /// </summary>
    public required bool IsDeleted { get; init; }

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
    /// Parses a <see cref="DocumentFile"/>.
    /// </summary>
    /// <param name="Context">
    /// The context.
    /// </param>
    /// <returns>
    /// The parsed <see cref="DocumentFile"/>.
    /// </returns>
    static DocumentFile Parser(DataReaderParserContext Context)
    {
        // Only one leading dot is removed, so ".docx" becomes "docx" and "..docx" becomes ".docx";
        // a value without a dot is kept as it is.
        var Extension = Context.TryParseString(Resources.Extension_ColumnName, true);
        if (Extension.StartsWith(".", StringComparison.InvariantCultureIgnoreCase))
        {
            Extension = Extension.Substring(1);
        }

        // Placeholder file dates become null through OldIsNull, so File_Date can be empty even
        // when the column holds a value.
        return new()
        {
            Id = Context.EntryId(Resources.Id_ColumnName),
            ReferenceCode = Context.TryParseLong(ReferenceCode_ColumnName),
            Version = Context.TryParseLong(Version_ColumnName),
            Subject = Context.TryParseString(Subject_ColumnName, true),
            ReferenceCode_DocumentCategory = Context.TryParseString(ReferenceCode_DocumentCategory_ColumnName, true),
            ReferenceCode_Client = Context.TryParseString(ReferenceCode_Client_ColumnName, true),
            ReferenceCode_Matter = Context.TryParseString(ReferenceCode_Matter_ColumnName, true),
            Extension = Extension,
            IsDeleted = Context.TryParseBoolYN(IsDeleted_ColumnName),
            File_Date = Context.TryParseDateTime(File_Date_ColumnName).OldIsNull(),
        };
    }

    /// <summary>
    /// Gets an <see cref="IAsyncEnumerable{T}"/> of <see cref="DocumentFile"/>.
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
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // DistinctBy keeps the first record it sees for each reference code, so the ordering
        // decides which one survives. Records that are not deleted sort before deleted ones,
        // because false orders before true, and then the lowest version comes first. For example,
        // reference code 7 with version 1 deleted and version 2 not deleted keeps version 2.
        // Sorting has to read every row before the first record is returned.
        var Columns = Resources.Columns;
        return LegacyParser
            .ListAsync(ConnectionString, ConnectionType, Parser, Columns, Token)
            .OrderBy(x => x.IsDeleted)
            .ThenBy(x => x.Version)
            .DistinctBy(x => x.ReferenceCode);
    }
}
