namespace UniversalMigrator.Extract.ClinicCases.Legacy;

/// <summary>
/// Represents a clinic case note.
/// </summary>
/// <remarks>From SQLite/MySQL 'notes' table.</remarks>
internal record MatterNote : LegacyRecord<long>
{
    /// <summary>
    /// The ClinicCases Matter Id (<see cref="Matter.Id"/>, "origemID").
    /// </summary>
    public required long? Matter_Id { get; init; }

    /// <summary>
    /// The ClinicCases User Login Name (<see cref="ClinicCasesUser.Login"/>, "userName").
    /// </summary>
    public required string UserName { get; init; }

    /// <summary>
    /// Note description (limited to 500 characters).
    /// It can either by shared by all matters or specific for one (<see cref="Matter_Id"/>).
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// The name of the professor the note is associated with.
    /// </summary>
    public required string Professor { get; init; }

    /// <summary>
    /// The time this note was created.
    /// </summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// The time this note was last updated.
    /// </summary>
    public required DateTime? Updated_At { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Matter_Id is null for a note shared by all matters, and the debug view shows it as such.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Data.Add(Matter_Id);
    }

    /// <summary>
    /// The creation and modification times go through OldIsNull, so too-old placeholder dates
    /// become null instead of real timestamps.
    /// </summary>
    private static MatterNote Parser(DataReaderParserContext Context)
    {
        return new ()
               {
                   Id = Context.TryParseLong("id"),
                   Matter_Id = Context.TryParseLong("origemID").ZeroIsNull(),
                   UserName = Context.TryParseString("userName", Trim: true),
                   Description = Context.TryParseString("nota", Trim: true),
                   Professor = Context.TryParseString("professor", Trim: true),
                   Created_At = Context.TryParseDateTime("data_registro").OldIsNull(),
                   Updated_At = Context.TryParseDateTime("data_modificado").OldIsNull(),
               };
    }

    /// <summary>
    /// Asynchronously retrieves a sequence of <see cref="MatterNote"/> objects from the database.
    /// </summary>
    /// <remarks>From old MySQL model.</remarks>
    /// <param name="ConnectionString">The connection string used to connect to the database.</param>
    /// <param name="ConnectionType">Identifies the database driver used by <paramref name="ConnectionString"/>.</param>
    /// <param name="Token">A cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>An <see cref="IAsyncEnumerable{MatterNote}"/> representing the asynchronous sequence of case notes.</returns>
    /// <seealso cref="LegacyParser.ListAsync"/>
    /// <seealso cref="ListTask"/>
    public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
                                                     CancellationToken Token = default)
    {
        // "distinct" drops rows that repeat every selected column; since id is among them, only
        // whole-row duplicates are removed.
        const string sql = """
       select distinct
       n.id,
       n.origemID,
       n.userName,
       n.nota,
       n.professor,
       n.data_registro,
       n.data_modificado
       from notes n
       """;

        // Hands the query and the row parser to the shared base listing, which runs the query
        // against the chosen driver and parses each row.
        return ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
