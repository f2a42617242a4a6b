/*
 * Defines a legacy document category whose subject is its Id, read from column B1 of each row that
 * LegacyParser.ListAsync passes to the private Parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record DocumentCategory : LegacyRecord<string>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static DocumentCategory Parser(
                DataReaderParserContext Context)
    {
        // Id and Subject share this one value, so a row with B1 "Letters" yields both Id and
        // Subject "Letters".
        string Id = Context.TryParseString("B1", defaultIfColumnNotFound: true)!;

        return new DocumentCategory
        {
            Id = Id,
            Subject = Id
        };
    }

    public static IAsyncEnumerable<DocumentCategory> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string Table = "";

        return LegacyParser.ListAsync<DocumentCategory>(ConnectionString, ConnectionType, Parser, Table, Token);
    }
}
