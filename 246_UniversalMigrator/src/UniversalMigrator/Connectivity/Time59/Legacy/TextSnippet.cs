/*
 * Reads abbreviation and expansion rows through LegacyParser.ListAsync, with the private Parser as
 * the row callback, yielding one immutable TextSnippet per row.
 */
namespace UniversalMigrator.Connectivity.Time59.Legacy
{
    using global::System.Data;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    public record TextSnippet : LegacyRecord<long>
    {
        public required long UserId { get; init; }

        public required string Abbreviation { get; init; }

        public required string Expansion { get; init; }

        public required long Timestamp { get; init; }

        /// <summary>
        /// Shows the Abbreviation-to-Expansion pair through AddMapping, after the base display
        /// data.
        /// </summary>
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping(Abbreviation, Expansion);

        private static TextSnippet Parser(global::System.Data.DataReaderParserContext Context)
        {
            // Both strings are read with TryParseString(..., true), as ReferenceCode is in the
            // payment records. UserId and Timestamp share keys "17" and "38" with Payment.
            return new TextSnippet
            {
                Id = Context.TryParseLong("78"),
                UserId = Context.TryParseLong("17"),
                Abbreviation = Context.TryParseString("79", true),
                Expansion = Context.TryParseString("80", true),
                Timestamp = Context.TryParseLong("38")
            };
        }

        public static global::System.Collections.Generic.IAsyncEnumerable<TextSnippet> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            var x = "6001";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, x, Token);
        }
    }
}
