/*
 * Loads the links between document versions and category codes from a legacy database. ListAsync
 * sends the fixed query and the private Parser to LegacyParser.ListAsync and returns its async
 * stream.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

/// <summary>
/// Derives from the non-generic LegacyRecord. Parser sets no Id and reads only the two link
/// columns.
/// </summary>
internal record DocumentCategoryAssignment : LegacyRecord
{
    public required long DocumentVersionId { get; init; }
    public required string DocumentCategoryCode { get; init; }

    /// <summary>
    /// The debugger shows the category code after the base display, but not the version id.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(DocumentCategoryCode);

    private static DocumentCategoryAssignment Parser(DataReaderParserContext Context) => new()
    {
        DocumentVersionId = Context.TryParseLong(COLUMN.DOCUMENTVERSION_ID),
        DocumentCategoryCode = Context.TryParseString(COLUMN.DOCUMENTCATEGORY_CODE, true)
    };

    public static IAsyncEnumerable<DocumentCategoryAssignment> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = GENERATED.DOCUMENTCATEGORYASSIGNMENT;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
