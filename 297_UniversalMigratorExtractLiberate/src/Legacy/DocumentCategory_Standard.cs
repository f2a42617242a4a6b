/*
 * Loads the standard document categories from a legacy database as DocumentCategory_Standard
 * records. ListAsync hands the fixed query and the private Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.DatabaseConnectionType;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record DocumentCategory_Standard : DocumentCategory
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Uses the same column mapping as DocumentCategory_Custom, so both parsers must be kept in
    /// step when the shared columns change. The two types differ only in the GENERATED query each
    /// one runs.
    /// </summary>
    private static DocumentCategory_Standard Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(COLUMN.ID),
        ReferenceCode = Context.Code(COLUMN.REFERENCECODE),
        Subject = Context.Description(COLUMN.SUBJECT),
        DisplayOrder = Context.TryParseLong(COLUMN.DISPLAYORDER),
        ParentCode = Context.TryParseString(COLUMN.PARENTCODE, true)
    };

    public static IAsyncEnumerable<DocumentCategory_Standard> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = GENERATED.DOCUMENTCATEGORY_STANDARD;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
