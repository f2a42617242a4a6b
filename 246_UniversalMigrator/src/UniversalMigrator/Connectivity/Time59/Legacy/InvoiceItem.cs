/*
 * Maps rows of a legacy invoice-line query into InvoiceItem records by the same route as the other
 * legacy types: ListAsync passes its SQL text and the private Parser to LegacyParser.ListAsync,
 * which yields the records asynchronously.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy
{
    public record InvoiceItem : LegacyRecord<long> {

        public required long InvoiceId {
            get; init;
        }

        /// <summary>
        /// This is nullable because Parser passes the parsed id through ZeroIsNull.
        /// ExpenseActivityId is read the same way.
        /// </summary>
        public required long? TimeActivityId {
            get; init;
        }

        public required long? ExpenseActivityId {
            get; init;
        }

        public required long Timestamp {
            get; init;
        }

        /// <summary>
        /// Adds nothing to the base debugger display, unlike the other legacy records here.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        /// <summary>
        /// InvoiceId reads the same column key as Invoice.Id, and that shared key is what ties each
        /// item to its invoice.
        /// </summary>
        private static InvoiceItem Parser(DataReaderParserContext Context) {
            return new InvoiceItem {
                Id = Context.TryParseLong(Text.c42),
                InvoiceId = Context.TryParseLong(Text.c3k),
                TimeActivityId = Context.TryParseLong(Text.c43).ZeroIsNull(),
                ExpenseActivityId = Context.TryParseLong(Text.bpf).ZeroIsNull(),
                Timestamp = Context.TryParseLong(Text.b8a)
            };
        }

        public static IAsyncEnumerable<InvoiceItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken)) {
            string SQL = Text.c44;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
