namespace UniversalMigrator.Extract.ClinicCases.Legacy;

/// <summary>
/// Extension methods for <see cref="Journal"/>.
/// </summary>
internal static class JounalExtensions
{
    /// <summary>
    /// The caller owns the returned temporary file and decides when it is released.
    /// </summary>
    public static async Task<TemporaryFile> GetContentAsync (this Journal This)
    {
        // Writes the trimmed journal text to a new temporary file, so callers that expect file
        // content can accept a journal entry too.
        var ret = TemporaryFile.Create();
        // Uses the default encoding of File.WriteAllTextAsync, which is UTF-8 without a byte order
        // mark.
        await File.WriteAllTextAsync(ret.FullPath, This.Content);
        return ret;
    }
}

/// <summary>
/// One row of processos_recados, an internal message sent from one user to a reader, with the
/// reader's comments attached.
/// </summary>
internal record Journal : LegacyRecord<long>
{
    /// <summary>
    /// User login name of the journal entry creator (foreign key).
    /// </summary>
    public required string Created_By_UserName { get; init; }

    /// <summary>
    /// User login name of the person who must read the journal entry (foreign key).
    /// </summary>
    public required string Reader_UserName { get; init; }

    /// <summary>
    /// Journal entry  content.
    /// </summary>
    public required string Content { get; init; }

    /// <summary>
    /// Date and time the journal entry was created.
    /// </summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// User login name of the person who archived the journal entry (foreign key).
    /// </summary>
    public required string Archived_By_UserName { get; init; }

    /// <summary>
    /// Whether the journal entry is visible in the <see cref="Reader_UserName"/> inbox.
    /// </summary>
    public required bool Enabled { get; init; }

    /// <summary>
    /// User login name of the person who actually open/read the journal entry (foreign key).
    /// </summary>
    public required string Read_By_UserName { get; init; }

    /// <summary>
    /// Whether the journal entry has been commented by <see cref="Reader_UserName"/>.
    /// </summary>
    public required bool Commented { get; init; }

    /// <summary>
    /// Comments (or actions) by <see cref="Reader_UserName"/>.
    /// </summary>
    public required ImmutableArray<JournalPhpComment> Comments { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the reader's login is shown, which is enough to tell entries apart while debugging.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Reader_UserName);
    }

    /// <summary>
    /// The "etc" column is read twice: once here to derive Enabled, and again below as the
    /// archiving user.
    /// </summary>
    private static Journal Parser(DataReaderParserContext Context)
    {
        string etc = Context.TryParseString("etc", Trim: true);
        // Enabled is true exactly when "etc" is blank, so an entry that has an
        // archiving user counts as disabled.
        return new()
                {
                    Id = Context.TryParseLong("id"),
                    Enabled = etc.IsBlank(),
                    Created_By_UserName = Context.TryParseString("userName", Trim: true),
                    Reader_UserName = Context.TryParseString("recpt_userName", Trim: true),
                    Archived_By_UserName = Context.TryParseString("etc", Trim: true),
                    Read_By_UserName = Context.TryParseString("lido_userName", Trim: true),
                    Content = Context.TryParseString("texto", Trim: true),
                    Commented = Context.TryParseBoolYN("comentado"),
                    Comments = Context.TryParseJournalPhpComments("comentarios"),
                    Created_At = Context.TryParseDateTime("data"),
                };
    }

    /// <summary>
    /// Asynchronously retrieves a sequence of <see cref="Journal"/> objects from the database.
    /// </summary>
    /// <param name="ConnectionString">The connection string used to connect to the database.</param>
    /// <param name="ConnectionType">Identifies the database driver used by <paramref name="ConnectionString"/>.</param>
    /// <param name="Token">A cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>An <see cref="IAsyncEnumerable{journals}"/> representing the asynchronous sequence of journal entries.</returns>
    /// <seealso cref="LegacyParser.ListAsync"/>
    /// <seealso cref="ListTask"/>
    public static IAsyncEnumerable<Journal> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
                                                       CancellationToken Token = default)
    {
        // Reads every journal row without filtering, so archived and unread entries are both
        // returned.
        const string sql = """
            select
              p.userName,
              p.recpt_userName,
              p.texto,
              p.data,
              p.etc,
              p.lido_userName,
              p.id,
              p.comentado,
              p.comentarios
            from processos_recados p
            """;

        // Hands the query and the row parser to the shared base listing, which runs the query
        // against the chosen driver and parses each row.
        return ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
