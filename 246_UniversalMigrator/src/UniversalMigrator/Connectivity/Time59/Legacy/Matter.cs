/*
 * Maps rows of a legacy matter query into Matter records. ListAsync passes its SQL text and the
 * private Parser to LegacyParser.ListAsync. Parser builds one record from each context by reading
 * the contact, user, text, active flag, account and rate columns.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy
{
    public record Matter : LegacyRecord<long> {

        public required long ContactId {
            get; init;
        }

        public required long UserId {
            get; init;
        }

        public required string Subject {
            get; init;
        }

        public required string Description {
            get; init;
        }

        public required decimal Rate {
            get; init;
        }

        public required bool IsActive {
            get; init;
        }

        public required string QuickbooksAccount {
            get; init;
        }

        public required long Timestamp {
            get; init;
        }

        /// <summary>
        /// The debugger display adds Subject, whereas Invoice and MatterNote add Description.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
        }

        /// <summary>
        /// Columns are read in the order of the initializer, not the order of the property
        /// declarations. Rate, for example, is declared before IsActive but read last. ContactId
        /// and UserId use the same column keys as Invoice.ContactId and Invoice.UserId.
        /// </summary>
        private static Matter Parser(DataReaderParserContext Context) {
            return new Matter {
                Id = Context.TryParseLong(Text.c4a),
                ContactId = Context.TryParseLong(Text.b58),
                UserId = Context.TryParseLong(Text.b59),
                Subject = Context.TryParseString(Text.c4b, true),
                Description = Context.TryParseString(Text.c4c, true),
                IsActive = Context.TryParseBool(Text.c4d),
                QuickbooksAccount = Context.TryParseString(Text.c07, true),
                Rate = Context.TryParseDecimal(Text.c0g),
                Timestamp = Context.TryParseLong(Text.b8a)
            };
        }

        /// <summary>
        /// Each call passes the same stored SQL text again and keeps no state between listings.
        /// </summary>
        public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken)) {
            string SQL = Text.c4e;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
