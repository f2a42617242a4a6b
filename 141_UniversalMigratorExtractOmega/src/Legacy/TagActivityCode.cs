/*
 * Reads the active rows of Tags_ActivityCodes into string-keyed TagActivityCode records. ListAsync
 * hands the query and Parser to LegacyParser.ListAsync, and the debugger display shows both
 * ReferenceCode and Subject.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record TagActivityCode : LegacyRecord<string>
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

    private static TagActivityCode Parser(DataReaderParserContext Context)
    {
        // The Id column is read but not kept; the record's Id comes from TagsActivityCode_Id
        // instead.
        Context.TryParseString("Id", true);

        return new TagActivityCode()
        {
            Id = Context.TryParseString("TagsActivityCode_Id", true)!,

            ReferenceCode = Context.TryParseString("ReferenceCode", true)!,
            Subject = Context.TryParseString("Subject", true)!
        };
    }

    public static IAsyncEnumerable<TagActivityCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Every column that Parser reads is selected here, and only rows with IsActive = 1 are
        // returned.
        const string QueryText = "SELECT Id, ReferenceCode, Subject, TagsActivityCode_Id FROM Tags_ActivityCodes WHERE IsActive = 1;";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
    }
}
