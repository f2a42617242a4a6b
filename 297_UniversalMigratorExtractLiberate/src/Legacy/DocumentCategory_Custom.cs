/*
 * Loads the custom document categories from a legacy database as DocumentCategory_Custom records.
 * ListAsync passes the fixed query and the private Parser to LegacyParser.ListAsync and returns
 * its async stream.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.DatabaseConnectionType;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record DocumentCategory_Custom : DocumentCategory
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Id, ReferenceCode and Subject go through the context's Id, Code and Description readers
    /// rather than the TryParse calls. The mapping matches DocumentCategory_Standard; only the
    /// query differs.
    /// </summary>
    private static DocumentCategory_Custom Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(COLUMN.ID),
        ReferenceCode = Context.Code(COLUMN.REFERENCECODE),
        Subject = Context.Description(COLUMN.SUBJECT),
        DisplayOrder = Context.TryParseLong(COLUMN.DISPLAYORDER),
        ParentCode = Context.TryParseString(COLUMN.PARENTCODE, true)
    };

    public static IAsyncEnumerable<DocumentCategory_Custom> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = GENERATED.DOCUMENTCATEGORY_CUSTOM;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
