/*
 * Maps each row of dbo.TimeActivities to an immutable TimeActivity record that holds the matter,
 * user, status, invoice, worked and billed figures, and up to four activity tags. ListAsync builds
 * a SELECT that adds right-trimmed copies of the text columns, then hands that query and the
 * private Parser to LegacyParser.ListAsync, which returns the records as an async sequence. Parser
 * reads each column by name from the DataReaderParserContext it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy
{
    internal record TimeActivity : LegacyRecord<long>
    {
        /// <summary>
        /// Record equality compares EqualityContract, so a TimeActivity is never equal to an
        /// instance of another record type, even one with the same property values.
        /// </summary>
        protected override Type EqualityContract
        {
            get
            {
                return typeof(TimeActivity);
            }
        }

        /// <summary>
        /// Holds the trimmed Activity_RecID string, the same column that TimeActivityTemplate reads
        /// as its Id.
        /// </summary>
        public required string TimeActivityTemplateId
        {
            get;
            init;
        }

        public required string MatterId
        {
            get;
            init;
        }

        public required string UserId
        {
            get;
            init;
        }

        public required string StatusId
        {
            get;
            init;
        }

        /// <summary>
        /// Nullable, unlike every other numeric property here; the InvoiceNum value passes through
        /// ZeroIsNull before it is stored.
        /// </summary>
        public required long? InvoiceId
        {
            get;
            init;
        }

        public required DateTime Worked_Date
        {
            get;
            init;
        }

        public required TimeSpan Worked_Hours
        {
            get;
            init;
        }

        /// <summary>
        /// Filled from the Worked_Amount column; Billed_Rate likewise comes from Bill_Amount, so
        /// property and column names differ.
        /// </summary>
        public required decimal Worked_Rate
        {
            get;
            init;
        }

        public required decimal Worked_Total
        {
            get;
            init;
        }

        public required DateTime Billed_Date
        {
            get;
            init;
        }

        public required TimeSpan Billed_Hours
        {
            get;
            init;
        }

        public required decimal Billed_Rate
        {
            get;
            init;
        }

        public required decimal Billed_Total
        {
            get;
            init;
        }

        /// <summary>
        /// Keyed by tag number and holding only non-blank tags, e.g. with text in just
        /// Activity_Tag2 and Activity_Tag4 the keys are 2 and 4.
        /// </summary>
        public required ImmutableDictionary<long, string> ActivityTags
        {
            get;
            init;
        }

        /// <summary>
        /// Adds nothing of its own, so the debugger display shows only what the base record puts
        /// there.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        private static TimeActivity Parser(DataReaderParserContext Context)
        {
            Dictionary<long, string> Dictionary = new Dictionary<long, string>();
            // The bound i < 5 visits tags 1 through 4, matching the four Activity_Tag columns the
            // query trims.
            for (int i = 1; i < 5; i++)
            {
                string Tag = Context.TryParseString($"Activity_Tag{i}", ignoreCase: true);
                // Blank tags are left out rather than stored as empty entries, so an activity with
                // no tags gets an empty dictionary.
                if (Tag.IsNotBlank())
                {
                    Dictionary[i] = Tag;
                }
            }

            return new TimeActivity
            {
                Id = Context.TryParseLong("Id"),
                TimeActivityTemplateId = Context.TryParseString("Activity_RecID", ignoreCase: true),
                ActivityTags = Dictionary.ToImmutableDictionary(),
                MatterId = Context.TryParseString("Matter_FileNo", ignoreCase: true),
                UserId = Context.TryParseString("UserID", ignoreCase: true),
                StatusId = Context.TryParseString("Status", ignoreCase: true),
                InvoiceId = Context.TryParseLong("InvoiceNum").ZeroIsNull(),
                Worked_Date = Context.TryParseDateTime("Worked_Date"),
                Worked_Hours = Context.TryParseTimeSpan("Worked_Hours", TimeSpanFormat.Hours),
                Worked_Rate = Context.TryParseDecimal("Worked_Amount"),
                Worked_Total = Context.TryParseDecimal("Worked_Total"),
                Billed_Date = Context.TryParseDateTime("Bill_Date"),
                Billed_Hours = Context.TryParseTimeSpan("Bill_Hours", TimeSpanFormat.Hours),
                Billed_Rate = Context.TryParseDecimal("Bill_Amount"),
                Billed_Total = Context.TryParseDecimal("Bill_Total")
            };
        }

        public static IAsyncEnumerable<TimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
        {
            // Each RTRIM alias removes trailing spaces from a text column before Parser reads it.
            string Query = "SELECT *,RTRIM(Activity_Tag1) AS Activity_Tag1,RTRIM(Activity_Tag2) AS Activity_Tag2,RTRIM(Activity_Tag3) AS Activity_Tag3,RTRIM(Activity_Tag4) AS Activity_Tag4,RTRIM(Activity_RecID) AS Activity_RecID,RTRIM(Matter_FileNo) AS Matter_FileNo,RTRIM(UserID) AS UserID,RTRIM(Status) AS Status FROM dbo.TimeActivities";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }
}
