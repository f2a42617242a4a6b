/*
 * Reads page rows from docpages_table into immutable DocumentNodePage records, either every row or
 * only the rows for one document node. Each public method builds a SELECT and passes it to
 * LegacyParser.ListAsync together with the private Parser, and returns the resulting async
 * sequence. Parser maps one row's columns to the properties. It converts the docpages_2 value into
 * an attribute set through DocumentNodeAttributes.Parse.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// A matching page for a <see cref="DocumentNode"/> which links to 
/// <see cref="DocumentNodePageAnnotation"/>, and also where the image memory (<see cref="Page_StorageId"/>)
/// is stored as a BLOB.
/// </summary>
internal record DocumentNodePage : LegacyRecord<long>
{
    #region Properties
    /// <summary>
    /// Filled from the DocumentNodeID column, which is also the column ForDocumentNodeAsync filters
    /// on.
    /// </summary>
    public required long DocumentNodeId { get; init; }
    /// <summary>
    /// Index within the full <see cref="DocumentNode"/> result set
    /// </summary>
    public required long PageNumber { get; init; }
    /// <summary>
    /// Filled from the page_stg_id column.
    /// </summary>
    public required long Page_StorageId { get; init; }
    /// <summary>
    /// Built by DocumentNodeAttributes.Parse from the single docpages_2 column value.
    /// </summary>
    public required ImmutableHashSet<DocumentNodeAttribute> Attributes { get; init; }
    #endregion

    #region Debug
    /// <summary>
    /// Appends PageNumber after the base debugger display, so pages of one node can be told apart
    /// when inspected.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(this.PageNumber);
    #endregion

    #region Parser
    /// <summary>
    /// Maps one row to a record by column name; the Id comes from the document_node_page_ column.
    /// </summary>
    static DocumentNodePage Parser(DataReaderParserContext Context) =>
        new DocumentNodePage
        {
            Id = Context.TryParseLong("document_node_page_"),
            DocumentNodeId = Context.TryParseLong("DocumentNodeID"),
            PageNumber = Context.TryParseLong("page_number"),
            Page_StorageId = Context.TryParseLong("page_stg_id"),
            Attributes = DocumentNodeAttributes.Parse(Context.TryParseLong("docpages_2"))
        };

    #endregion

    #region ForDocumentNodeAsync

    public static IAsyncEnumerable<DocumentNodePage> ForDocumentNodeAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long DocumentNodeId, CancellationToken Token = default)
    {
        #region Query

        // DocumentNodeId is a long, so the interpolation writes only its digits into the WHERE
        // clause. There is no ORDER BY, so pages come back in whatever order the database returns
        // them.
        var Query = $"""
				SELECT
					*
				FROM
					docpages_table
				WHERE
					DocumentNodeID = {DocumentNodeId}
			""";

        #endregion

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    #endregion

    #region ListAsync

    /// <summary>
    /// Reads the whole table with no filter, using the same Parser as ForDocumentNodeAsync.
    /// </summary>
    public static IAsyncEnumerable<DocumentNodePage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        #region Query

        var Query =
			"""
				SELECT
					*
				FROM
					docpages_table
			""";

        #endregion

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    #endregion
}
