/*
 * Reads contact roles from the legacy database, each an id with a subject text. ListAsync pairs
 * the role select command with Parser through the five-argument ListAsync overload.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;


internal record ParticipatingContactRole : LegacyRecord<long>
{
    public required string? Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger text shows the subject as data after the base entries.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    private static ParticipatingContactRole Parser(DataReaderParserContext Context)
    {
        ParticipatingContactRole Object = new()
        {
            Id = Context.RecordId(ParticipatingContactRoleData.Id),
            Subject = Context.Description(ParticipatingContactRoleData.Subject)
        };

        return Object;
    }

    public static IAsyncEnumerable<ParticipatingContactRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Command = ParticipatingContactRoleData.SelectCommand;
        IAsyncEnumerable<ParticipatingContactRole> Result = ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        return Result;
    }
}
