/*
 * Shared base holding the helper that supplies the connection string, plus escaping for bracketed
 * names and N'...' literals.
 */
namespace Microsoft.Data.SqlClient
{
    public class Endpoint: DisplayClass
    {
        public required SqlServerHelper ApiClient { get; init; }

        protected static string QuoteIdentifier(string Value) => Value?.Replace("]", "]]");

        protected static string QuoteLiteral(string Value) => Value?.Replace("'", "''");
    }
}
