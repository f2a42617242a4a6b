/*
 * Reads every row of the matter comment table into MatterComment records, each tied to its matter
 * through the matter NUMBER column. ListAsync sends an unfiltered SELECT, together with the
 * private Parser, to LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Storage;
    using Storage.Legacy;

    using UniversalMigrator.Extract.Affinity.Legacy.Extensions;

    internal record MatterComment
            : LegacyRecord<Int64>
    {
        /// <summary>
        /// Unlike Id this is nullable, because Parser runs the parsed matter number through
        /// ZeroIsNull.
        /// </summary>
        public required Int64? MatterId { get; init; }

        public required String Description { get; init; }

        public required DateTime? Created_At { get; init; }

        public required String Created_ByReference { get; init; }

        #region Debugger

        /// <summary>
        /// Description goes into the data part of the debugger display and Created_ByReference into
        /// the id part.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(this.Description)
                   .Id.Add(this.Created_ByReference);

        #endregion

        private static MatterComment Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseLong(MatterCommentColumns.COMMENT_ID),
                MatterId = Context.TryParseLong(MatterColumns.NUMBER)
                                   .ZeroIsNull(),

                Description = Context.TryParseString(MatterCommentColumns.COMMENT_TEXT, true),
                Created_At = Context.TryParseDateTime(MatterCommentColumns.CMT_DATE)
                                    .OldIsNull<DateTime>(),

                Created_ByReference = Context.TryParseString(MatterCommentColumns.CMT_BY, true),
            };

        public static IAsyncEnumerable<MatterComment> ListAsync(String ConnectionString,
                                                                DatabaseConnectionType ConnectionType,
                                                                CancellationToken Token = default)
        {
            // With no WHERE clause, every comment row is read, including comments on matters that
            // Matter.ListAsync filters out.
            String SQL = $"SELECT * FROM {MatterCommentTable.TABLE_NAME}";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }

    }
}
