/*
 * Reads text snippets from the ScanText table into TextSnippet records, each an abbreviation
 * paired with its expansion. Unlike the other legacy records here, the Id is a string, parsed from
 * aiTextLookup. ListAsync hands the query and Parser to LegacyParser.ListAsync, which produces the
 * records as an async sequence.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy
{
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    internal record TextSnippet : LegacyRecord<string>
    {
        public required string Abbreviation { get; init; }
        public required string Expansion { get; init; }

        /// <summary>
        /// The debugger display shows the snippet as a mapping from abbreviation to expansion.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder (Builder).Data.AddMapping (Abbreviation, Expansion);
        }
        
        /// <summary>
        /// All three columns are parsed as strings with SafeNulls, so the Id uses the same string
        /// handling as the text fields.
        /// </summary>
        private static TextSnippet Parser(DataReaderParserContext Context)
        {
            return new TextSnippet()
            {
                Id = Context.TryParseString ("aiTextLookup", SafeNulls: true),
                Abbreviation = Context.TryParseString ("cKey", SafeNulls: true),
                Expansion = Context.TryParseString ("cValue", SafeNulls: true),
            };
        }

        public static IAsyncEnumerable<TextSnippet> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string SQL = """
                SELECT	aiTextLookup, cKey, cValue
                FROM	ScanText;
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
        
    }
}
