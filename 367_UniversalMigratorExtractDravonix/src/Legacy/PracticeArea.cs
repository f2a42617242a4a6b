/*
 * Reads practice areas from the legacy database, each with a display order, a reference code and a
 * subject. ListAsync sends the practice area select command with Parser to the five-argument
 * ListAsync overload, which turns the results into records.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;


internal record PracticeArea : LegacyRecord<long>
{
    public required long DisplayOrder { get; init; }

    public required string? ReferenceCode { get; init; }

    public required string? Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    private static PracticeArea Parser(DataReaderParserContext Context)
    {
        PracticeArea Object = new()
        {
            Id = Context.Oid(PracticeAreaData.Id),
            DisplayOrder = Context.DisplayOrder(PracticeAreaData.DisplayOrder),
            ReferenceCode = Context.Code(PracticeAreaData.ReferenceCode),
            Subject = Context.Description(PracticeAreaData.Subject)
        };

        return Object;
    }

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Command = PracticeAreaData.SelectCommand;
        IAsyncEnumerable<PracticeArea> Result = ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        return Result;
    }
}
