/*
 * Loads custom field definitions from the legacy database. ListAsync selects from the custom field
 * definition table and lets LegacyParser call Parser for each row. Parser maps the columns to a
 * record, resolves the name type id through NameTypes and deserializes the preset options column
 * as XML into CustomFieldDefinitonPresetOptions.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Xml.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Represents a CustomFieldDefinition in the legacy database.
/// </summary>
record CustomFieldDefinition : Category
{
    /// <summary>
    /// The Id of the data type.
    /// </summary>
    public required long DatatypeId { get; init; }

    public required long DisplayOrder { get; init; }

    public required NameType NameType { get; init; }

    public required CustomFieldDefinitonPresetOptions PresetOptions { get; init; }

    /// <summary>
    /// Parse a Customfield_definition from a DataReader.
    /// </summary>
    protected static CustomFieldDefinition Parser(DataReaderParserContext Context)
    {
        // NameType is resolved here through NameTypes.Parse, but DatatypeId keeps the raw column
        // value and is not matched to a CustomFieldDataType record by this parser.
        return new()
        {
            Id = Context.Id(Sql.Fields.Id),
            DatatypeId = Context.TryParseLong(Sql.Fields.Datatype_Id),
            NameType = NameTypes.Parse(Context.TryParseLong(Sql.Fields.Nametype_Id)),
            DisplayOrder = Context.TryParseLong(Sql.Fields.Displayorder),
            ReferenceCode = Context.ReferenceCode(Sql.Fields.Refcode),
            Description = Context.Description(Sql.Fields.Description),
            PresetOptions = Context.TryParseXml<CustomFieldDefinitonPresetOptions>(Sql.Fields.Presetoptions),
            Created_At = Context.Created_At(Sql.Fields.Created_At),
            Updated_At = Context.Updated_At(Sql.Fields.Updated_At),
            Created_By = Context.Created_By(Sql.Fields.Created_By),
            Updated_By = Context.Updated_By(Sql.Fields.Updated_By),
        };
    }

    /// <summary>
    /// Returns the parser's results as an async stream and passes the token through to
    /// LegacyParser.
    /// </summary>
    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = Sql.Fields.Customfield_definition.Select();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query: query, Token: Token);
    }
}
