/*
 * Maps rows of a legacy matter-note query into MatterNote records, each holding only an id, a
 * matter id and description text. ListAsync hands its SQL text and the private Parser to
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy
{
    public record MatterNote : LegacyRecord<long> {

        public required long MatterId {
            get; init;
        }

        public required string Description {
            get; init;
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
        }

        /// <summary>
        /// MatterId reads the same column key as Matter.Id, which ties each note to a Matter.
        /// Unlike the other legacy records here, a note has no Timestamp.
        /// </summary>
        private static MatterNote Parser(DataReaderParserContext Context) {
            return new MatterNote {
                Id = Context.TryParseLong(Text.c4k),
                MatterId = Context.TryParseLong(Text.c4a),
                Description = Context.TryParseString(Text.c4m, true)
            };
        }

        public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken)) {
            string SQL = Text.c4n;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
