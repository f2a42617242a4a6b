using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using __ = Text.__SolvaLio;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// The Legacy <see cref="DocumentFile"/> Record
/// </summary>
internal record DocumentFile : LegacyRecord<string>
{
    /// <summary>
    /// The <see cref="Type"/> of the <see cref="DocumentFile"/> <see langword="record"/>
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    protected override Type EqualityContract => typeof(DocumentFile);

    /// <summary>
    /// Matter Id
    /// </summary>
    public required string MatterId { get; init; }

    /// <summary>
    /// Display Name
    /// </summary>
    public required string DisplayName { get; init; }

    /// <summary>
    /// Content Path
    /// </summary>
    public required string ContentPath { get; init; }

    /// <summary>
    /// Date
    /// </summary>
    public required DateTime Date { get; init; }

    /// <summary>
    /// Created At
    /// </summary>
    public required DateTime Created_At { get; init; }

    /// <summary>
    /// Created By Initials
    /// </summary>
    public required string Created_By_Initials { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(DisplayName);

    /// <inheritdoc/>
    static DocumentFile Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(__.Id),
        MatterId = Context.TryParseString(__.MatterId),
        DisplayName = Context.TryParseString(__.DisplayName),
        ContentPath = Context.TryParseString(__.ContentPath),
        Created_By_Initials = Context.TryParseString(__.Created_By),
        Date = Context.TryParseDateTime(__.Date, __.Time),
        Created_At = Context.Created_At(__.Created),
    };
    /// <summary>
    /// List all <see cref="DocumentFile"/> Records
    /// </summary>
    /// <param name="ConnectionString"></param>
    /// <param name="ConnectionType"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text comes from the __SolvaLio text table, and its columns must include every
        // name the Parser reads. These are Id, MatterId, DisplayName, ContentPath, Created_By,
        // Date, Time and Created. Date and Time are two separate columns that TryParseDateTime
        // joins into the single Date value, so both must stay in the select list.
        var query = __.DocumentFiles;
        // Each row goes through Parser, which fills every required member. The caller gets the
        // records as an async sequence and can stop it early with Token.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
