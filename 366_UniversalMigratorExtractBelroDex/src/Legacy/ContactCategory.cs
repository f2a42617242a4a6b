using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
///     Contact Categories
/// </summary>
internal record ContactCategory : LegacyRecord<long>
{
    #region Properties

    /// <summary>
    ///     Subject
    /// </summary>
    public required string Subject { get; init; }

    #endregion

    #region Methods

    /// <summary>
    /// Adds the subject to the debugger display after the base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Reads the Id and Subject columns by property name; lowercase id and subject in the query
    /// below must resolve to these names when the reader looks them up.
    /// </summary>
    private static ContactCategory Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.RecordId(nameof(Id)),
        Subject = Context.Description(nameof(Subject))
    };

    /// <summary>
    ///     Fetches the data asynchronously
    /// </summary>
    /// <param name="ConnectionString">Connection string to the data source</param>
    /// <param name="ConnectionType">Type of the database connection</param>
    /// <param name="Token">Cancellation token object</param>
    /// <returns>
    ///     An async collection of the requested data type.
    /// </returns>
    public static IAsyncEnumerable<ContactCategory> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column names here are written as literals rather than taken from nameof, so renaming
        // Id or Subject does not change this query. The parser still reads by property name.
        const string query = """
                             SELECT
                                 id,
                                 subject
                             FROM
                                 contact_category
                             """;

        // Rows are parsed as the caller enumerates, and the token is passed through to the read.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    #endregion
}
