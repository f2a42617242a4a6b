/*
 * Reads the rows of Tasks_Priorities_Options into long-keyed records. Each Subject label is turned
 * into a TaskPriorityOptions value by TaskPriorities.Parse, so each record keeps both the raw
 * label and the mapped priority.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record TasksPriorityOptions : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public required TaskPriorityOptions Priority { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Status.Add(Priority);
    }

    private static TasksPriorityOptions Parser(DataReaderParserContext Context)
    {
        // Subject is read once into a local so that the same text is both stored and parsed. A
        // label that TaskPriorities.Parse does not recognise yields Unknown instead of failing.
        var Subject = Context.TryParseString("Subject", true)!;

        return new TasksPriorityOptions()
        {
            Id = Context.TryParseLong("WorkPriorityOption_Id"),
            Subject = Subject,
            Priority = TaskPriorities.Parse(Subject)
        };
    }

    public static IAsyncEnumerable<TasksPriorityOptions> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // This query has no IsActive filter, unlike the other legacy queries here, so every row of
        // the table is returned.
        const string QueryText =
            "SELECT " +
            "Subject, " +
            "WorkPriorityOption_Id " +
            "FROM Tasks_Priorities_Options;";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
    }
}
