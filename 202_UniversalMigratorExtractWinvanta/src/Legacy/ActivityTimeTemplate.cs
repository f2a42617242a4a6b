/*
 * Lists each distinct combination of work type and subtype found in the ActivityTime table.
 * ListAsync selects only the WIPType and WIPSubType columns, Parser turns each row into a record
 * whose Id is the pair itself, and Distinct collapses repeated rows into one record.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    /// <summary>
    /// Keyed by the (WipType, WipSubType) tuple rather than a row id, so a template stands for a
    /// category of activity, not one activity.
    /// </summary>
    internal record ActivityTimeTemplate : LegacyRecord<(string? WipType, string? WipSubType)>
    {
#pragma warning disable IDE1006 // Naming Styles
        public required string WipType { get; init; }
        public required string WipSubType { get; init; }
#pragma warning restore IDE1006 // Naming Styles

        #region Parser

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(WipType, WipSubType);

        /// <summary>
        /// The two values are read once and reused, so Id always equals the pair stored in WipType
        /// and WipSubType.
        /// </summary>
        private static ActivityTimeTemplate Parser(
            DataReaderParserContext Context)
        {
            var WipType = Context.TryParseString("WIPType", true)!;
            var WipSubType = Context.TryParseString("WIPSubType", true)!;
            return new()
            {
                Id = (WipType, WipSubType),
                WipType = WipType,
                WipSubType = WipSubType,
            };
        }

        public static IAsyncEnumerable<ActivityTimeTemplate> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            var sql = """
                SELECT 
                    ActivityTime.WIPType,
                    ActivityTime.WIPSubType
                FROM ActivityTime
                """;
            // Distinct relies on the record's generated value equality, which includes Id, WipType
            // and WipSubType, so rows sharing a pair yield one template.
            return LegacyParser.ListAsync<ActivityTimeTemplate>(
                ConnectionString, ConnectionType,
                Parser,
                sql, Token)
                .Distinct();
        }

        #endregion
    }
}
