/*
 * Reads time activity templates from the legacy database, keeping only each template's Id and
 * Subject. ListAsync hands the TIME_ACTIVITY_TEMPLATES query and the private Parser to
 * LegacyParser, which yields the records as an async sequence.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Omega.Legacy;

using static Storage.Legacy.ParsingExtensions;
using static System.Data.IDataReaderParserContextExtensions;

internal record TimeActivityTemplate : Storage.Legacy.LegacyRecord<long>
{
    public required string? Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.Subject);

    /// <summary>
    /// Maps the row's ID and SUBJECT fields by name. Subject is required, so it must be set here.
    /// </summary>
    private static TimeActivityTemplate Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(IE.ID),
            Subject = Context.TryParseString(IE.SUBJECT, true),
        };

    public static IAsyncEnumerable<TimeActivityTemplate> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Source = Queries.TIME_ACTIVITY_TEMPLATES;
        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Source, Token);
    }
}
