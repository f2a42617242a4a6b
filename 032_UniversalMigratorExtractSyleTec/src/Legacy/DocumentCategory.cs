/*
 * Loads document categories from the legacy database. ListAsync selects from the document category
 * table, and LegacyParser calls Parser for each row. Parser maps the id, reference code,
 * description and the four audit columns into a DocumentCategory.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Represents a DocumentCategory in the legacy database.
/// </summary>
record DocumentCategory : Category
{
    /// <summary>
    /// Parse a DocumentCategory from a DataReader.
    /// </summary>
    protected static DocumentCategory Parser(DataReaderParserContext Context)
    {
        // A DocumentCategory adds no fields of its own, so this parser maps only the shared
        // category and audit columns and nothing extra.
        return new()
        {
            Id = Context.Id(Sql.Fields.Id),
            ReferenceCode = Context.ReferenceCode(Sql.Fields.Refcode),
            Description = Context.Description(Sql.Fields.Description),
            Created_At = Context.Created_At(Sql.Fields.Created_At),
            Updated_At = Context.Updated_At(Sql.Fields.Updated_At),
            Created_By = Context.Created_By(Sql.Fields.Created_By),
            Updated_By = Context.Updated_By(Sql.Fields.Updated_By),
        };
    }

    public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = Sql.Fields.Doc_category.Select();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query: query, Token: Token);
    }
}
