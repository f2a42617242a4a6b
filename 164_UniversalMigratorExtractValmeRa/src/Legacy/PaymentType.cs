namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>
/// Represents a PaymentType in the ValmeRa system.
/// </summary>
record PaymentType : LegacyBase
{
    /// <summary>
    /// Read through the shared IsActive helper so that every legacy type reads active flags the
    /// same way.
    /// </summary>
    public required bool IsActive

    {
        get;
        init;
    }

    /// <summary>
    /// Read through the shared ReferenceCode helper and the shared column name that PracticeArea
    /// also uses.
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

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add([
                    ReferenceCode,
                    Subject
                ]);

    /// <summary>
    /// Maps one row of the payment type query; the Id, ReferenceCode and IsActive helpers keep
    /// these fields consistent across legacy types.
    /// </summary>
    private static PaymentType Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.Id(Constants.IdColumn),
            ReferenceCode = Context.ReferenceCode(Constants.ReferenceCodeColumn),
            Subject = Context.TryParseString(Constants.PaymentTypeSubjectColumn, true),
            IsActive = Context.IsActive(Constants.PaymentTypeIsActiveColumn),
        };

    /// <summary>
    /// Asynchronously lists PaymentType objects from the specified connection.
    /// </summary>
    /// <param name="ConnectionString">The connection string to the database.</param>
    /// <param name="ConnectionType">The database connection type.</param>
    /// <param name="Token">The cancellation token for the asynchronous operation.</param>
    /// <returns>An asynchronous enumerable of PaymentType objects.</returns>
    public static IAsyncEnumerable<PaymentType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Constants.PaymentTypeQuery, Token);
}
