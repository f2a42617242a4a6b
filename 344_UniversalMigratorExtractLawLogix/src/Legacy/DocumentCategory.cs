/*
 * Reads each distinct pairing of the two type columns from SecurityContactType as a document
 * category whose Id is that pair, streamed through the shared legacy parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record DocumentCategory
    : LegacyRecord<(string Level, string Description)>
{
    public required string Type1 { get; init; }

    public required string Type2 { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Type1, this.Type2);

    /// <summary>
    /// Both strings are read once and reused for the Id and the two properties, so the key always
    /// matches them.
    /// </summary>
    private static DocumentCategory Parser(DataReaderParserContext Context)
    {
        var Type1 = Context.TryParseString("TYPE1", true);
        var Type2 = Context.TryParseString("TYPE2", true);

        return new DocumentCategory
        {
            Id = (Type1, Type2),
            Type1 = Type1,
            Type2 = Type2
        };
    }

    public static IAsyncEnumerable<DocumentCategory> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        var ContactQuery = @"
SELECT DISTINCT
	Type1 as TYPE1, 
	Type2 as TYPE2
FROM 
	SecurityContactType
";

        // The query already drops duplicate rows; Distinct also drops parsed records that compare
        // equal by record value, so no category repeats.
        return LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                ContactQuery,
                Token
            )
            .Distinct();
    }
}
