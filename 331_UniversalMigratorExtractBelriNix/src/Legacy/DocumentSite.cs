/*
 * Maps rows of a legacy documents table to immutable DocumentSite records and streams them from a
 * database. ListAsync takes its query from TableNames.QueryAll for this record type and hands it
 * to the shared LegacyParser with a local function that calls Parser once per row. The mode column
 * is read as a number and converted through DocumentSiteModes.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// <para>Documents</para>
/// </summary>
internal record DocumentSite : LegacyRecord<string>
{
    /// <summary><para>System Generated Id</para></summary>
    public required string SiteId { get; init; }

    /// <summary><para>Subject</para></summary>
    public required string Subject { get; init; }

    /// <summary><para>Install Path</para></summary>
    public required string InstallPath { get; init; }

    /// <summary><para>Representative Path</para></summary>
    public required string RepPath { get; init; }

    /// <summary><para>Mode</para></summary>
    public required DocumentSiteMode Mode { get; init; }

    /// <summary>
    /// Extends the base debugger text with the subject as data and the install path as a suffix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Postfix.Add(InstallPath);

    /// <summary>
    /// The four string columns are each read with the true flag, and the numeric mode is turned
    /// into a DocumentSiteMode by DocumentSiteModes.TryParse rather than stored raw.
    /// </summary>
    private static DocumentSite Parser(DataReaderParserContext Context)
        => new()
        {
            Id                  = Context.TryParseId(FieldNames.DocumentSite.Id),
            SiteId              = Context.TryParseString(FieldNames.DocumentSite.SiteId, true),
            Subject             = Context.TryParseString(FieldNames.DocumentSite.Subject, true),
            InstallPath         = Context.TryParseString(FieldNames.DocumentSite.InstallPath, true),
            RepPath             = Context.TryParseString(FieldNames.DocumentSite.RepPath, true),
            Mode                = DocumentSiteModes.TryParse(Context.TryParseLong(FieldNames.DocumentSite.Mode))
        };

    public static IAsyncEnumerable<DocumentSite> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query is derived from the record type, so it stays tied to DocumentSite.
        var Command = TableNames.QueryAll<DocumentSite>();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parse, Command, Token);
        // The local function adapts the private Parser to the delegate that LegacyParser.ListAsync
        // takes.
        DocumentSite Parse(DataReaderParserContext Context) => Parser(Context);
    }
}
