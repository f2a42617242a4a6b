/*
 * Maps rows of a legacy invoice query into immutable Invoice records. ListAsync pairs its stored
 * SQL text with the private Parser and hands both to LegacyParser.ListAsync, together with the
 * connection details and cancellation token, and gets back an async sequence of invoices. Parser
 * fills every property from a single DataReaderParserContext.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy
{
    public record Invoice : LegacyRecord<long> {

        public required long UserId {
            get; init;
        }

        public required long ContactId {
            get; init;
        }

        public required string ReferenceCode {
            get; init;
        }

        public required DateTime Date_Till {
            get; init;
        }

        /// <summary>
        /// Date_Due is the only nullable date here: Parser passes its parsed value through
        /// OldIsNull(null), while Date_Till takes the parsed DateTime as it is.
        /// </summary>
        public required DateTime? Date_Due {
            get; init;
        }

        public required string Subject {
            get; init;
        }

        public required string Description {
            get; init;
        }

        public required decimal Total {
            get; init;
        }

        public required long Timestamp {
            get; init;
        }

        /// <summary>
        /// Appends Description to whatever the base record puts in the debugger display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
        }

        /// <summary>
        /// The initializer must set every required property or the code will not compile, so a new
        /// required property also needs a matching column read here. Id is the key inherited from
        /// LegacyRecord&lt;long&gt;.
        /// </summary>
        private static Invoice Parser(DataReaderParserContext Context) {
            return new Invoice {
                Id = Context.TryParseLong(Text.c3k),
                UserId = Context.TryParseLong(Text.b59),
                ContactId = Context.TryParseLong(Text.b58),
                ReferenceCode = Context.TryParseString(Text.c3l, true),
                Date_Till = Context.TryParseDateTime(Text.c3m),
                Date_Due = Context.TryParseDateTime(Text.c3n).OldIsNull(null),
                Subject = Context.TryParseString(Text.c3o, true),
                Description = Context.TryParseString(Text.c3p, true),
                Total = Context.TryParseDecimal(Text.c3q),
                Timestamp = Context.TryParseLong(Text.b8a)
            };
        }

        /// <summary>
        /// Token defaults to an empty token, so a caller that leaves it out cannot cancel the
        /// listing.
        /// </summary>
        public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken)) {
            string SQL = Text.c3r;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
