/*
 * Describes one user row read from the legacy database and lists such rows as TimeActivity does.
 * ListAsync hands its query text and the private static Parser to LegacyParser.ListAsync. Parser
 * fills each record, including the inherited Id and audit fields, from a DataReaderParserContext.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

record User : AuditRecord<long>
{
    public required long LegalEntityId { get; init; }

    public required long? OfficeId { get; init; }

    public required long? DepartmentId { get; init; }

    public required string? UserName { get; init; }

    public required string? Email { get; init; }

    public required string? Initials { get; init; }

    public required bool IsActive { get; init; }

    /// <summary>
    /// Appends UserName as data after the parts the base record already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(UserName);
    }

    /// <summary>
    /// IsActive is a non-nullable bool, so TryParseBoolYN has to yield a value for every row, while
    /// the optional ids and text fields may be null.
    /// </summary>
    static User Parser(DataReaderParserContext Context)
        => new ()
        {
            Id = Context.TryParseLong(t.dmyhv),
            LegalEntityId = Context.TryParseLong(t.dmyhv),
            OfficeId = Context.TryParseLong(t.dmzkn).ZeroIsNull(),
            DepartmentId = Context.TryParseLong(t.dmzko).ZeroIsNull(),
            UserName = Context.TryParseString(t.dmzkp, true),
            Email = Context.TryParseString(t.dmzkq, true),
            Initials = Context.TryParseString(t.dmzkr, true),
            IsActive = Context.TryParseBoolYN(t.dmzks),
            Created_By_UserId = Context.Created_By(t.dmwqh),
            Updated_By_UserId = Context.Updated_By(t.dmwqi),
            Created_At_Local = Context.Created_At(t.dmwqj),
            Updated_At_Local = Context.Updated_At(t.dmwqk)
        };

    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Sql = t.dmzkt;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
