/*
 * Reads every row of the ActivityTime table from a legacy database and turns each row into an
 * immutable ActivityTime record. ListAsync builds a fixed SELECT and hands it, with the connection
 * details and the private Parser, to LegacyParser.ListAsync, which returns the records as an async
 * sequence. Parser reads each column by name from a DataReaderParserContext, so the SELECT list
 * and the names used in Parser have to stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    /// <summary>
    /// The record's Id is the long ActivityTimeID; every property is required, and Parser sets all
    /// fifteen of them plus Id.
    /// </summary>
    internal record ActivityTime : LegacyRecord<long>
    {
#pragma warning disable IDE1006 // Naming Styles
        public required string Matter_Id { get; init; }
        public required string Client_Id { get; init; }
        public required string Staff_Id { get; init; }
        public required string User_Id { get; init; }
        /// <summary>
        /// InvoiceNumber, CheckNumber, Date and Date_Entered are nullable because their parsed
        /// values pass through ZeroIsNull or OldIsNull before they are stored.
        /// </summary>
        public required long? InvoiceNumber { get; init; }
        public required DateTime? Date { get; init; }
        public required string Description { get; init; }
        public required string ActivityType { get; init; }
        public required string WipType { get; init; }
        public required string WipSubType { get; init; }
        public required double Duration { get; init; }
        public required decimal HourlyRate { get; init; }
        public required decimal Total_Override { get; init; }
        public required long? CheckNumber { get; init; }
        public required DateTime? Date_Entered { get; init; }
#pragma warning restore IDE1006 // Naming Styles

        /// <summary>
        /// Extends the inherited debugger text, adding the matter and client ids as data and the
        /// description as status.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Matter_Id, Client_Id)
            .Status.Add(Description);

        #region Parser

        /// <summary>
        /// Builds one record from the current row; the trailing ! takes each string parse result as
        /// non-null so it fits the non-nullable required properties.
        /// </summary>
        private static ActivityTime Parser(
            DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseLong("ActivityTimeID"),
                Matter_Id = Context.TryParseString("MatterID", true)!,
                Client_Id = Context.TryParseString("ClientID", true)!,
                Staff_Id = Context.TryParseString("StaffID", true)!,
                User_Id = Context.TryParseString("UserID", true)!,
                InvoiceNumber = Context.TryParseLong("InvoiceNumber").ZeroIsNull(),
                Date = Context.TryParseDateTime("Date").OldIsNull(),
                Description = Context.TryParseString("Description", true)!,
                ActivityType = Context.TryParseString("ActivityType", true)!,
                WipType = Context.TryParseString("WIPType", true)!,
                WipSubType = Context.TryParseString("WIPSubType", true)!,
                Duration = Context.TryParseDouble("Duration"),
                HourlyRate = Context.TryParseDecimal("HourlyRate"),
                Total_Override = Context.TryParseDecimal("Total_Override"),
                CheckNumber = Context.TryParseLong("CheckNumber").ZeroIsNull(),
                Date_Entered = Context.TryParseDateTime("Date_Entered").OldIsNull(),
            };
        }

        public static IAsyncEnumerable<ActivityTime> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // Column names here, such as WIPType and Total_Override, are the exact names Parser
            // looks up, so renaming or dropping one here means changing Parser too.
            var sql = """
                SELECT 
                    ActivityTime.ActivityTimeID,
                    ActivityTime.MatterID,
                    ActivityTime.ClientID,
                    ActivityTime.StaffID,
                    ActivityTime.UserID,
                    ActivityTime.InvoiceNumber,
                    ActivityTime.Date,
                    ActivityTime.Description,
                    ActivityTime.ActivityType,
                    ActivityTime.WIPType,
                    ActivityTime.WIPSubType,
                    ActivityTime.Duration,
                    ActivityTime.HourlyRate,
                    ActivityTime.Total_Override,
                    ActivityTime.CheckNumber,
                    ActivityTime.Date_Entered
                FROM ActivityTime
                """;

            // Parser is passed as a delegate, and Token goes through to the query so the caller
            // can cancel enumeration.
            return LegacyParser.ListAsync<ActivityTime>(
                ConnectionString, ConnectionType,
                Parser,
                sql, Token);
        }

        #endregion
    }
}
