/*
 * Reads office rows from the legacy database. Parser maps a single reader row into an Office by
 * id, reference code, subject and install path. ListAsync passes Parser, the Query_Contact text,
 * the caller's connection details and the token to LegacyParser.ListAsync, and returns that stream
 * unchanged.
 */
using static UniversalMigrator.Extract.BelriNix.Legacy.Queries;

namespace UniversalMigrator.Extract.BelriNix.Legacy
{
    internal record Office : LegacyRecord<string>
    {
        public required string ReferenceCode { get; init; }
        public required string Subject { get; init; }
        public required string InstallPath { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        /// <summary>
        /// All four columns are looked up by Query_Contact_* names, so the query text must expose
        /// every one of them.
        /// </summary>
        private static Office Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseId(Query_Contact_Id),
            ReferenceCode = Context.TryParseString(Query_Contact_ReferenceCode),
            Subject = Context.TryParseString(Query_Contact_Subject),
            InstallPath = Context.TryParseString(Query_Contact_InstallPath)
        };

        public static IAsyncEnumerable<Office> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var query = Query_Contact;

            return LegacyParser.ListAsync<Office>(ConnectionString, ConnectionType, Parser, query, Token);
        }
    }
}
