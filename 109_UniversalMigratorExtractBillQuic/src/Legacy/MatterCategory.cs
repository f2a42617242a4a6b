/*
 * Reads a legacy matter-category table into MatterCategory group records, using the same ListAsync
 * and Parser pattern as Matter, with only an id, a subject, an inactive flag and an update time.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy
{
    partial record MatterCategory : GroupBase
    {
        /// <summary>
        /// The Description column becomes Subject. The Inactive column goes through
        /// Context.IsInactive instead of being read as a plain bool.
        /// </summary>
        static MatterCategory Parser(DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseString(Table.Id, DiscardEmpty: true),
                Subject = Context.TryParseString(Table.Description, DiscardEmpty: true),
                IsInactive = Context.IsInactive(Table.Inactive),
                Updated_At = Context.Updated_At(Table.ModifiedDate)
            };
        }

        /// <summary>
        /// Passes Table.Name and Parser to LegacyParser.ListAsync. Token defaults to
        /// CancellationToken.None, so the stream can't be cancelled unless the caller supplies a
        /// token.
        /// </summary>
        public static IAsyncEnumerable<MatterCategory> ListAsync
        (
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            var LegacyTable = Table.Name;

            return LegacyParser.ListAsync
            (
                ConnectionString,
                ConnectionType,
                Parser,
                LegacyTable,
                Token
            );
        }
    }
}
