/*
 * Turns a general exception into a DuplicateKeyException when its message matches a known
 * duplicate-key error text. The SQL Server pattern is tried first and the SQLite pattern second.
 * Whichever matches first supplies the table and either the duplicate value (SQL Server) or the
 * column (SQLite). When neither matches, Specialize returns the exception it was given.
 */
using System.Data.Common;
using System.Data.SqlClient.Extensions;
using System.Text.RegularExpressions;

namespace Microsoft.Data.SqlClient
{
    public static class ExceptionHelpers
    {
        public static Exception Specialize(this Exception This)
        {
            var result = This;
            // A null exception fails the { } pattern and comes back as null.
            if (result is { } ex && DuplicateKeyException.Parse(ex.Message) is { } duplicate)
            {
                result = duplicate;
            }
            return result;
        }
    }

    public partial class DuplicateKeyException : Exception
    {
        const string Pattern_Table = "TABLE";
        const string Pattern_Column = "COLUMN";
        const string Pattern_Id = "ID";

        public string Table { get; }
        public string Column { get; }
        public string Value { get; }

        /// <summary>
        /// The Id argument is stored in the Value property.
        /// </summary>
        public DuplicateKeyException(string Message, string Table = null, string Column = null, string Id = null) : base(Message)
        {
            this.Table = Table;
            this.Column = Column;
            this.Value = Id;
        }

        /// <summary>
        /// Matches text like "in object 'dbo.T' with unique index 'IX'. The duplicate key value is
        /// (5)." This gives TABLE dbo.T and ID 5. This pattern has no COLUMN group.
        /// </summary>
        [GeneratedRegex(@"object\s'(?<TABLE>.*)'\swith.*\sis\s\((?<ID>.*)\)\.",        RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled)]
        static partial Regex Pattern_MSSQL { get; }

        //https://www.sqlitetutorial.net/sqlite-index/sqlite-unique-constraint/

        //Error: UNIQUE constraint failed: artist.name
        [GeneratedRegex("'UNIQUE \\s* constraint \\s* failed: \\s* (?<TABLE>(\\w+))\\.(?<COLUMN>(\\w+))'", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled)]
        static partial Regex Pattern_SQLITE { get; }

        /// <summary>
        /// Returns null when neither pattern matches.
        /// </summary>
        public static DuplicateKeyException Parse(string Message) => Parse_MSSQL(Message) ?? Parse_SQLITE(Message);

        static DuplicateKeyException Parse_MSSQL(string Message) => Parse(Message, Pattern_MSSQL);

        static DuplicateKeyException Parse_SQLITE(string Message) => Parse(Message, Pattern_SQLITE);

        static DuplicateKeyException Parse(string Message, Regex RX)
        {
            DuplicateKeyException result = null;

            if (Message.Parse().AsRegexMatches(RX).FirstOrDefault() is { } match)
            {
                // A group name absent from the pattern yields an unsuccessful group whose Value is
                // empty. So an SQL Server match leaves Column empty, and an SQLite match leaves
                // Value empty.
                var table = match.Groups[Pattern_Table].Value;
                var column = match.Groups[Pattern_Column].Value;
                var id = match.Groups[Pattern_Id].Value;

                result = new DuplicateKeyException(
                    Message
                    , table
                    , column
                    , id 
                );
            }

            return result;
        }
    }
}
