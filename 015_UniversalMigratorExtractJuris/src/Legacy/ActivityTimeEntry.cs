/*
 * Reads billable time entries from the legacy TIMEENTRIES table into immutable records, one type
 * for entries tied to a bill and one for entries that are not. Each concrete type's ListAsync
 * passes a fixed SQL query and its private Parser to LegacyParser.ListAsync and returns the
 * resulting async stream. Parser maps one row's columns, by name, onto the properties of the
 * abstract ActivityTimeEntry. Both queries keep only rows with HOURSTOBILL > 0, order by RECORDID,
 * and differ only in whether BILLRECORDID is null.
 */
namespace UniversalMigrator.Extract.Juris.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    using Framework;

    /// <summary>
    /// Holds the properties both variants share, so callers can handle billed and unbilled entries
    /// alike; the inherited Id is filled from RECORDID by each Parser.
    /// </summary>
    internal abstract record ActivityTimeEntry
        : LegacyRecord<Int64>
    {
        public required Int64 MatterId { get; init; }

        public required Int64 UserId { get; init; }

        /// <summary>
        /// Nullable because only the billed variant reads it from BILLRECORDID; the unbilled
        /// variant always leaves it null.
        /// </summary>
        public required Int64? BillId { get; init; }

        public required String ActivityTag1 { get; init; }

        public required String ActivityTag2 { get; init; }

        public required Int64 BatchNumber { get; init; }

        public required Int64 RecordNumber { get; init; }

        public required String Description { get; init; }

        /// <summary>
        /// Both hour values are read with TimeSpanFormat.Hours_Fraction, so they arrive as TimeSpan
        /// rather than as the raw column value.
        /// </summary>
        public required TimeSpan Hours_Worked { get; init; }

        public required TimeSpan Hours_To_Bill { get; init; }

        public required Decimal Rate { get; init; }

        public required Decimal Total { get; init; }

        public required DateTime Date_Local { get; init; }

        public required Boolean Billable { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the description as data and a hours-times-rate suffix to the base display; for
            // example, Hours_To_Bill of 1.5 hours and Rate 150 render as "01:30:00h * 150$".
            return
                base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Description).Postfix
                .Add($"{this.Hours_To_Bill}h * {this.Rate}$")
                ;
        }
    }

    internal record ActivityTimeEntry_Billed
        : ActivityTimeEntry
    {
        /// <summary>
        /// Every column name read here must appear in the SELECT list of ListAsync below, because
        /// the context looks values up by column name.
        /// </summary>
        private static ActivityTimeEntry_Billed Parser(DataReaderParserContext Context)
        {
            return new ActivityTimeEntry_Billed
            {
                Id = Context.TryParseLong("RECORDID"),
                MatterId = Context.TryParseLong("MATTERID"),
                UserId = Context.TryParseLong("TIMEKEEPERID"),
                BillId = Context.TryParseLong("BILLRECORDID"),
                ActivityTag1 = Context.TryParseString("ACTIVITYTAG1", DiscardEmpty: true),
                ActivityTag2 = Context.TryParseString("ACTIVITYTAG2", DiscardEmpty: true),
                BatchNumber = Context.TryParseLong("BATCHNUM"),
                RecordNumber = Context.TryParseLong("RECORDNUM"),
                Description = Context.TryParseString("DESCRIPTION", DiscardEmpty: true),

                Hours_Worked = Context.TryParseTimeSpan("HOURSWORKED", TimeSpanFormat: TimeSpanFormat.Hours_Fraction),
                Hours_To_Bill = Context.TryParseTimeSpan("HOURSTOBILL", TimeSpanFormat: TimeSpanFormat.Hours_Fraction),
                Rate = Context.TryParseDecimal("RATE"),
                Total = Context.TryParseDecimal("TOTAL"),
                Date_Local = Context.TryParseDateTime("WORKDATE"),
                Billable = Context.TryParseBoolYN("BILLABLE"),
            };
        }

        /// <summary>
        /// Rows with a positive HOURSTOBILL and a non-null BILLRECORDID come back ordered by
        /// ascending RECORDID. A row with HOURSTOBILL 2 and BILLRECORDID 42 lands here, the same
        /// row with a null BILLRECORDID goes to ActivityTimeEntry_Unbilled, and a row with
        /// HOURSTOBILL 0 appears in neither stream.
        /// </summary>
        public static IAsyncEnumerable<ActivityTimeEntry_Billed> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const String ListAsyncSql =
                """
                SELECT
                    TIMEENTRIES.RECORDID,
                    TIMEENTRIES.MATTERID,
                    TIMEENTRIES.TIMEKEEPERID,
                    TIMEENTRIES.BILLRECORDID,
                    TIMEENTRIES.ACTIVITYTAG1,
                    TIMEENTRIES.ACTIVITYTAG2,
                    TIMEENTRIES.BATCHNUM,
                    TIMEENTRIES.RECORDNUM,
                    TIMEENTRIES.DESCRIPTION,
                    TIMEENTRIES.HOURSWORKED,
                    TIMEENTRIES.HOURSTOBILL,
                    TIMEENTRIES.RATE,
                    TIMEENTRIES.TOTAL,
                    TIMEENTRIES.WORKDATE,
                    TIMEENTRIES.BILLABLE
                FROM
                    TIMEENTRIES
                WHERE
                    (
                        TIMEENTRIES.HOURSTOBILL > 0
                    )
                    AND
                    (
                        TIMEENTRIES.BILLRECORDID IS NOT NULL
                    )
                ORDER BY
                    RECORDID ASC
                """;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ListAsyncSql, Token);
        }
    }

    internal record ActivityTimeEntry_Unbilled
        : ActivityTimeEntry
    {
        /// <summary>
        /// Same mapping as the billed parser except for BillId, which is set to default (null for
        /// Int64?) rather than read, because BILLRECORDID is not selected by this type's query.
        /// </summary>
        private static ActivityTimeEntry_Unbilled Parser(DataReaderParserContext Context)
        {
            return new ActivityTimeEntry_Unbilled
            {
                Id = Context.TryParseLong("RECORDID"),
                MatterId = Context.TryParseLong("MATTERID"),
                UserId = Context.TryParseLong("TIMEKEEPERID"),
                BillId = default,
                ActivityTag1 = Context.TryParseString("ACTIVITYTAG1", DiscardEmpty: true),
                ActivityTag2 = Context.TryParseString("ACTIVITYTAG2", DiscardEmpty: true),
                BatchNumber = Context.TryParseLong("BATCHNUM"),
                RecordNumber = Context.TryParseLong("RECORDNUM"),
                Description = Context.TryParseString("DESCRIPTION", DiscardEmpty: true),

                Hours_Worked = Context.TryParseTimeSpan("HOURSWORKED", TimeSpanFormat: TimeSpanFormat.Hours_Fraction),
                Hours_To_Bill = Context.TryParseTimeSpan("HOURSTOBILL", TimeSpanFormat: TimeSpanFormat.Hours_Fraction),
                Rate = Context.TryParseDecimal("RATE"),
                Total = Context.TryParseDecimal("TOTAL"),
                Date_Local = Context.TryParseDateTime("WORKDATE"),
                Billable = Context.TryParseBoolYN("BILLABLE"),
            };
        }

        public static IAsyncEnumerable<ActivityTimeEntry_Unbilled> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // BILLRECORDID is left out of the SELECT list since the WHERE clause already requires
            // it to be null, so Parser must not try to read that column.
            const String ListAsyncSql =
                """
                SELECT
                    TIMEENTRIES.RECORDID,
                    TIMEENTRIES.MATTERID,
                    TIMEENTRIES.TIMEKEEPERID,
                    --TIMEENTRIES.BILLRECORDID,
                    TIMEENTRIES.ACTIVITYTAG1,
                    TIMEENTRIES.ACTIVITYTAG2,
                    TIMEENTRIES.BATCHNUM,
                    TIMEENTRIES.RECORDNUM,
                    TIMEENTRIES.DESCRIPTION,
                    TIMEENTRIES.HOURSWORKED,
                    TIMEENTRIES.HOURSTOBILL,
                    TIMEENTRIES.RATE,
                    TIMEENTRIES.TOTAL,
                    TIMEENTRIES.WORKDATE,
                    TIMEENTRIES.BILLABLE
                FROM
                    TIMEENTRIES
                WHERE
                    (
                        TIMEENTRIES.HOURSTOBILL > 0
                    )
                    AND
                    (
                        TIMEENTRIES.BILLRECORDID IS NULL
                    )
                ORDER BY
                    RECORDID ASC
                """;

            // The parser and query are handed over together; the stream is consumed lazily by the
            // caller and honours Token.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ListAsyncSql, Token);
        }
    }
}
