/*
 * Reads rate classes from the legacy database, each a reference code and a subject. ListAsync
 * passes the rate class select command and Parser to the five-argument ListAsync overload.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;


internal record RateClass : LegacyRecord<long>
{
    public required string? ReferenceCode { get; init; }

    public required string? Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the subject is shown as data in the debugger text, and the reference code is left
        // out.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    private static RateClass Parser(DataReaderParserContext Context)
    {
        RateClass Object = new()
        {
            Id = Context.Oid(RateClassData.Id),
            ReferenceCode = Context.Code(RateClassData.ReferenceCode),
            Subject = Context.Description(RateClassData.Subject)
        };

        return Object;
    }

    public static IAsyncEnumerable<RateClass> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Command = RateClassData.SelectCommand;
        IAsyncEnumerable<RateClass> Result = ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        return Result;
    }
}
