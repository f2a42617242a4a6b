/*
 * Reads the active rows of Tags_TaskCodes into string-keyed TagTaskCode records. ListAsync gives
 * the query and Parser to LegacyParser.ListAsync, and the debugger display lists ReferenceCode and
 * Subject.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record TagTaskCode : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode, Subject);
    }

    private static TagTaskCode Parser(DataReaderParserContext Context)
    {
        // This reads the Id column without keeping its value. The record's Id is taken from
        // TagsTaskCode_Id.
        Context.TryParseString("Id", true);

        return new TagTaskCode()
        {
            Id = Context.TryParseString("TagsTaskCode_Id", true)!,

            ReferenceCode = Context.TryParseString("ReferenceCode", true)!,
            Subject = Context.TryParseString("Subject", true)!
        };
    }

    public static IAsyncEnumerable<TagTaskCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The SELECT list covers each column that Parser reads, and IsActive = 1 keeps only active
        // rows.
        const string QueryText = "SELECT Id, ReferenceCode, Subject, TagsTaskCode_Id FROM Tags_TaskCodes WHERE IsActive = 1;";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
    }
}
