/*
 * Reads firm-level setup rows into records with the firm id as Id and the root file path. Unlike
 * the other types here, it derives from LegacyRecord and sets no audit fields.
 */
using InsZoom.Migrator;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal record FirmSetup : LegacyRecord<string?>
{
    public required string? RootFilePath { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(RootFilePath);

    private static FirmSetup Parser(DataReaderParserContext Context)
    {
        // The contact category row id goes to Contact_Categories.Parse for each parsed row. The
        // return value is discarded, so the call matters only for its effect within
        // Contact_Categories.
        Contact_Categories.Parse(Context.TryParseLong(Queries.FirmSetup.Contact_Category_Rowid));
        return new()
        {
            Id = Context.TryParseString(Queries.FirmSetup.Firm_Id, true),
            RootFilePath = Context.TryParseString(Queries.FirmSetup.RootFilePath, true),
        };
    }

    public static IAsyncEnumerable<FirmSetup> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = Queries.FirmSetup.GetAll;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .Distinct();
    }
}
