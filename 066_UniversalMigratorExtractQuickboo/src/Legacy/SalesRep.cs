/*
 * Streams sales rep rows from the source database as immutable SalesRep records. ListAsync hands a
 * fixed query and the private Parser to LegacyParser.ListAsync, and Parser looks up each column by
 * property name, so every query alias must match a property exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy
{
    /// <summary>
    /// Sales rep from the source system.
    /// </summary>
    internal record SalesRep : LegacyBase
    {
        /// <summary>
        /// Filled from the same e.EntityId column as Id, so both always hold one value.
        /// </summary>
        public required string EntityId { get; init; }

        public required bool IsActive { get; init; }

        public required string? Initials { get; init; }

        /// <summary>
        /// CONCAT_WS skips null parts, so FirstName "Ann" with a null LastName gives "Ann". Blank
        /// names, or a rep with no joined description row, give null.
        /// </summary>
        public required string? FullName { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(EntityId);

        /// <summary>
        /// The query's EntityType column is selected but never read here.
        /// </summary>
        private static SalesRep Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseString(nameof(Id), required: true),
            EntityId = Context.TryParseString(nameof(EntityId), required: true),
            IsActive = Context.IsActive(nameof(IsActive)),
            Initials = Context.TryParseString(nameof(Initials), required: true),
            FullName = Context.TryParseString(nameof(FullName), required: true),

            // The query selects no timecreated or timemodified column, so they are read only where the result has one.
            Created_At = Context.ColumnNames.Contains("timecreated") ? Context.Created_At() : null,
            Updated_At = Context.ColumnNames.Contains("timemodified") ? Context.Updated_At() : null,
        };

        /// <summary>
        /// Streams sales rep rows from the source database.
        /// </summary>
        public static IAsyncEnumerable<SalesRep> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Only rows with EntityType 8 and DELETE_INSERTed_YN 1 are kept, ordered by EntityId.
            // The LEFT JOIN keeps reps that have no description row, and NOLOCK reads can see
            // uncommitted rows.
            String _sql = """
                SELECT e.EntityId                 AS `Id`,
                       e.EntityId                 AS `EntityId`,
                       e.ActiveStatus             AS `IsActive`,
                       e.EntityType               AS `EntityType`,
                       d.Initials                 AS `Initials`,
                       NULLIF(TRIM(CONCAT_WS(' ', d.FirstName, d.LastName)), '') AS `FullName`
                FROM Entity AS e WITH(NOLOCK)
                LEFT JOIN SyncSourceEntityDescription AS d WITH (NOLOCK)
                       ON d.EntityId = e.EntityId
                WHERE e.EntityType = 8
                  AND e.DELETE_INSERTed_YN = 1
                ORDER BY e.EntityId;
                """;

            return LegacyParser.ListAsync<SalesRep>(ConnectionString, ConnectionType, Parser, _sql, Token);
        }
    }
}
