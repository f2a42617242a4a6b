/*
 * Lists related-party roles from the legacy database as string-keyed records with a Subject text.
 * ListAsync pairs its query with Parser and lets LegacyParser.ListAsync yield one record per row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record RelatedPartyRole : LegacyRecord<string>
{
    public required string Subject { get; init; }

    /// <summary>
    /// Appends Subject after whatever the base builder adds to the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }



    private static RelatedPartyRole Parser(DataReaderParserContext Context)
    {
        return new RelatedPartyRole
        {
            Id = Context.TryParseString(Query.cn.bam(), false),
            Subject = Context.Description(Query.cn.amy()),
        };
    }

    public static IAsyncEnumerable<RelatedPartyRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Query = PerfectLaw.Query.cn.ban();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
