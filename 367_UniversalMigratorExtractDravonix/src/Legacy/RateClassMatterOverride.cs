/*
 * Reads rate class overrides from the legacy database, where each row ties an optional matter and
 * an optional user to a rate class given as a code string. ListAsync passes the override select
 * command and Parser to the five-argument ListAsync overload.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;


internal record RateClassMatterOverride : LegacyRecord<long>
    {
    public required long? MatterId { get; init; }

    public required long? UserId { get; init; }

    public required string? RateClassCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(RateClassCode);
    }

    private static RateClassMatterOverride Parser(DataReaderParserContext Context)
    {
        RateClassMatterOverride Object = new()
        {
            Id = Context.Oid(RateClassMatterOverrideData.Id),
            MatterId = Context.CaseOid(RateClassMatterOverrideData.MatterId),
            UserId = Context.PersonOid(RateClassMatterOverrideData.UserId),
            RateClassCode = Context.TryParseString(RateClassMatterOverrideData.RateClassCode, true)
        };

        return Object;
    }

    public static IAsyncEnumerable<RateClassMatterOverride> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Command = RateClassMatterOverrideData.SelectCommand;
        IAsyncEnumerable<RateClassMatterOverride> Result = ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        return Result;
    }
}
