/*
 * Reads the File_Types table into records that hold a type's reference code, description, default
 * extension and the full set of extensions it answers to. For each row, Parser splits the
 * secondary extension column and replaces a blank default extension with a value from a fixed
 * table keyed by description. It then merges both into AllExtensions. ListAsync returns every row
 * without a filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EDocs.Legacy;

internal record FileType : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }

    public required string Description { get; init; }

    public required string DefaultExtension { get; init; }

    public required ImmutableArray<string> SecondaryExtensions { get; init; }

    public required ImmutableArray<string> AllExtensions { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.Add(DefaultExtension);
    }

    /// <summary>
    /// Keys are matched ignoring case under the invariant culture, so "zip file" finds the ".zip"
    /// entry; several different descriptions share one extension.
    /// </summary>
    private static ImmutableDictionary<string, string> FixDefaultExtensions_Cache { get; } = new Dictionary<string, string>
    {
        { "Adobe Illustrator Artwork Document", ".ai" },
        { "Adobe Reader 7 Document", ".ai" },
        { "Legal-OS 6 Text File (RTF)", ".ai" },
        { "Image File (TIFF)", ".ai" },
        { "Adobe PDF Document", ".pdf" },
        { "VSEncrypt Encrypted Zip File", ".zip" },
        { "Webroot AV Backup Zip File", ".zip" },
        { "Another eDocs Document", ".edoc2" },
        { "Matlab Precompiled Format", ".mat" },
        { "Native Access Database", ".accdb" },
        { "Native Access Database (Legacy)", ".accdb" },
        { "Rich Text Format Document", ".rtf" },
        { "ZIP File", ".zip" },
        { "Hash Value File", ".hash" },
        { "Adobe Forms Doc Fix It File", ".accdb" },
        { "Native MS Outlook Email Message", ".msg" },
        { "Graphics Interchange Format", ".gif" },
        { "Scanned TIFF PDF Document", ".pdf" },
        { "Optical Character Recognition Copy v3.0", ".ocr" }
    }.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// The stored default comes first among the non-blank candidates, so it is kept whenever it has
    /// text; the table value is used only when the stored one is blank; for example, Default ""
    /// with DisplayName "Adobe PDF Document" gives ".pdf".
    /// </summary>
    private static string FixDefaultExtension(string DisplayName, string Default)
    {
        return StringExtensions.Coalesce(new string[] { Default, FixDefaultExtensions_Cache.TryGetValue(DisplayName, null) }.WhereIsNotBlank());
    }

    private static FileType Parser(DataReaderParserContext Context)
    {
        long Id = Context.TryParseSystemId();
        string ReferenceCode = Context.TryParseString(KnownColumnNames.ReferenceCode, throwOnMissing: true);
        string Description = Context.TryParseString(KnownColumnNames.TypeDescription, throwOnMissing: true);
        string DefaultExtension = Context.TryParseString(KnownColumnNames.DefaultExtension, throwOnMissing: true);
        // Comma-separated entries are split, with empty ones dropped; each entry is then split on
        // semicolons, trimmed, and reduced to one value by Coalesce.
        ImmutableArray<string> SecondaryExtensions = (from Pair in Context.TryParseString(KnownColumnNames.SecondaryExtensions, throwOnMissing: true).SplitComma(StringSplitOptions.RemoveEmptyEntries)
            let Ext = StringExtensions.Coalesce(Pair.SplitSemicolon(StringSplitOptions.TrimEntries))
            select Ext).ToImmutableArray();
        // The lookup uses the description, not the reference code, so table keys must match
        // descriptions.
        DefaultExtension = FixDefaultExtension(Description, DefaultExtension);
        // The default extension is placed first and the secondary extensions follow, so
        // AllExtensions keeps that order after blanks are filtered out.
        List<string> Extensions = new List<string> { DefaultExtension };
        Extensions.Add(SecondaryExtensions);
        return new FileType
        {
            Id = Id,
            ReferenceCode = ReferenceCode,
            Description = Description,
            DefaultExtension = DefaultExtension,
            SecondaryExtensions = SecondaryExtensions,
            AllExtensions = Extensions.WhereIsNotBlank().ToImmutableArray()
        };
    }

    /// <summary>
    /// No filter is applied, so this includes file types that the table marks in any state.
    /// </summary>
    public static IAsyncEnumerable<FileType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT * FROM [File_Types]", Token);
    }
}
