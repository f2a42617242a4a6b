namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>
/// Represents a PracticeArea in the ValmeRa system.
/// </summary>
record PracticeArea : LegacyBase
{
    /// <summary>
    /// Uses the practice-area-specific active column with the shared IsActive reading.
    /// </summary>
    public required bool IsActive

    {
        get;
        init;
    }

    /// <summary>
    /// Shares the ReferenceCode column constant with PaymentType.
    /// </summary>
    public required string ReferenceCode

    {
        get;
        init;
    }

    public required string Subject

    {
        get;
        init;
    }

    /// <summary>
    /// Free text, read with the same true flag as Subject.
    /// </summary>
    public required string Description

    {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add([
                    Subject,
                    Description
                ]);

    /// <summary>
    /// Maps one row of the practice area query; the column constants must match the names in
    /// PracticeAreaQuery.
    /// </summary>
    private static PracticeArea Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.Id(Constants.IdColumn),
            ReferenceCode = Context.ReferenceCode(Constants.ReferenceCodeColumn),
            IsActive = Context.IsActive(Constants.PracticeAreaIsActiveColumn),
            Subject = Context.TryParseString(Constants.PracticeAreaSubjectColumn, true),
            Description = Context.TryParseString(Constants.PracticeAreaDescriptionColumn, true),
        };

    /// <summary>
    /// Asynchronously lists PracticeArea objects from the specified connection.
    /// </summary>
    /// <param name="ConnectionString">The connection string to the database.</param>
    /// <param name="ConnectionType">The database connection type.</param>
    /// <param name="Token">The cancellation token for the asynchronous operation.</param>
    /// <returns>An asynchronous enumerable of PracticeArea objects.</returns>
    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Constants.PracticeAreaQuery, Token);
}
