namespace UniversalMigrator.Extract.ClinicCases.Legacy;

/// <summary>
/// Represents a clinic case document file.
/// </summary>
/// <remarks>From ClinicCases database 'documents_files' table.</remarks>
internal record DocumentFile : LegacyRecord<long>
{
    /// <summary>
    /// Matter Id (foreign key).
    /// </summary>
    public required long Matter_Id { get; init; }

    /// <summary>
    /// User login name (foreign key).
    /// </summary>
    public required string UserName { get; init; }

    /// <summary>
    /// File Path, Friendly or Original.
    /// </summary>
    public required ImmutableArray<string> HumanFilePath { get; init; }

    /// <summary>
    /// File Name, Friendly or Original (not path).
    /// </summary>
    public required string HumanFileName { get; init; }

    /// <summary>
    /// File Extension.
    /// </summary>
    public required string HumanFileNameExtension { get; init; }

    /// <summary>
    /// Physical File Path.
    /// </summary>
    public required ImmutableArray<string> ContentPath { get; init; }

    /// <summary>
    /// Physical File Name.
    /// </summary>
    public required string Content { get; init; }

    /// <summary>
    /// Downloaded File Name.
    /// </summary>
    public required string ContentFileName { get; init; }

    /// <summary>
    /// The time of the last modification. 
    /// </summary>
    public required DateTime? Updated_At { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Each field is added to the debug text in the order listed here, after whatever the base
        // record shows.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(HumanFileName).Data.Add(HumanFileName);
    }

    /// <summary>
    /// Maps one row of the query below to a record; the column names passed here must match the
    /// aliases selected in ListAsync.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
    {
        // The file name is trimmed first and then percent-decoded, so decoded spaces at either end
        // survive; swapping the order would trim them as well.
        string filePath = Context.TryParseString("human_file_name", Trim: true);
        // The stored name may carry URL escapes such as "%20"; decoding gives the readable name,
        // e.g. "Petition%20v2.pdf" becomes "Petition v2.pdf".
        filePath = Uri.UnescapeDataString(filePath);
        // Each path column is split into its parts, while the extension and the stored and
        // downloaded names are kept as trimmed text.
        return new()
                {
                    Id = Context.TryParseLong("id"),
                    Matter_Id = Context.TryParseLong("origemid"),
                    UserName = Context.TryParseString("userName", Trim: true),
                    HumanFilePath = Context.TryParseHtmlPathParts("human_file_path"),
                    HumanFileName = filePath,
                    HumanFileNameExtension = Context.TryParseString("file_extension", Trim: true),
                    Content = Context.TryParseString("file_name", Trim: true),
                    ContentPath = Context.TryParseHtmlPathParts("file_path"),
                    ContentFileName = Context.TryParseString("downloaded_file_name", Trim: true),
                    Updated_At = Context.TryParseDateTime("updated_at").OldIsNull(),
                };
    }

    /// <summary>
    /// Asynchronously retrieves a sequence of <see cref="DocumentFile"/> objects from the database.
    /// </summary>
    /// <param name="ConnectionString">The connection string used to connect to the database.</param>
    /// <param name="ConnectionType">Identifies the database driver used by <paramref name="ConnectionString"/>.</param>
    /// <param name="Token">A cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>An <see cref="IAsyncEnumerable{DocumentFiles}"/> representing the asynchronous sequence of document files.</returns>
    /// <seealso cref="LegacyParser.ListAsync"/>
    /// <seealso cref="ListTask"/>
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
                                                       CancellationToken Token = default)
    {
        // No filter and no ordering, so every row of documents_files is read in whatever order the
        // database returns them.
        const string sql = """
                       select
                       df.id,
                       df.origemid,
                       df.userName,
                       df.human_file_path,
                       df.human_file_name,
                       df.file_extension,
                       df.file_path,
                       df.file_name,
                       df.downloaded_file_name,
                       df.updated_at
                       from documents_files df
                       """;

        // Hands the query and the row parser to the shared base listing, which runs the query
        // against the chosen driver and parses each row.
        return ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
