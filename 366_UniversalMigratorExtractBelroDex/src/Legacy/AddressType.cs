using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
///     Address Types
/// </summary>
internal record AddressType : LegacyRecord<long>
{
    #region Properties

    /// <summary>
    ///     Subject
    /// </summary>
    public required string Subject { get; init; }

    #endregion

    #region Methods

    /// <summary>
    /// Adds the subject to the debugger display after the base record's own display data, so the
    /// subject follows the id in the watch window.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Builds one record per data reader row. Column names come from nameof, so each name must
    /// match a column selected in the query below.
    /// </summary>
    private static AddressType Parser(DataReaderParserContext Context) => new()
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
    public static IAsyncEnumerable<AddressType> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The selected column names are the property names themselves, so renaming Id or Subject
        // also renames the column read from address_type.
        String query = $"""
                        SELECT
                            {nameof(Id)},
                            {nameof(Subject)}
                        FROM
                            address_type
                        """;

        // The parser runs once per row as the sequence is enumerated; the token is passed through
        // to the read.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    #endregion
}
