/*
 * Turns rows of a legacy matter table into immutable Matter records. ListAsync builds a SELECT
 * that keeps only rows with a nonzero opened date and an accepted close status. It passes that SQL
 * and the private Parser to LegacyParser.ListAsync, which gives Parser a DataReaderParserContext
 * to read from. Parser reads each column through the context's TryParse helpers and derives the
 * active flag from the close date rather than from a column. Id comes from the LegacyRecord<Int64>
 * base.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Affinity.Legacy.Extensions;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    /// <summary>
    /// Every property is required and init-only, so an object initializer must set all of them;
    /// Parser does so in a single expression.
    /// </summary>
    internal record Matter
            : LegacyRecord<Int64>
    {
        public required String ReferenceCode { get; init; }

        public required Int64 ClientId { get; init; }

        public required Int64 PracticeAreaId { get; init; }

        public required String Subject { get; init; }

        public required String Description { get; init; }

        public required String Partner { get; init; }

        public required String Controller { get; init; }

        public required String Author { get; init; }

        public required String Note { get; init; }

        /// <summary>
        /// Parser fills this from a DateTime value, which converts implicitly to DateTimeOffset; a
        /// DateTime that is not Utc takes the local time zone offset in that conversion.
        /// </summary>
        public required DateTimeOffset? Date_Opened { get; init; }

        public required DateTimeOffset? Date_Closed { get; init; }

        /// <summary>
        /// No column backs this flag: Parser sets it true exactly when the close date it parsed is
        /// null.
        /// </summary>
        public required Boolean IsActive { get; init; }

        public required String Custom_BillingPlan { get; init; }

        /// <summary>
        /// Unlike the date fields this is not nullable, so it always carries whatever
        /// TryParseDecimal returns for the row.
        /// </summary>
        public required Decimal Custom_Billing_Trigger { get; init; }

        public required String Custom_ReferredBy { get; init; }

        public required String Custom_Party1 { get; init; }

        public required String Custom_Party2 { get; init; }

        public required String Custom_Party3 { get; init; }

        public required String Custom_LabelCode { get; init; }

        public required String Custom_EmployeeDepartment { get; init; }

        public required String Custom_DebtorContact { get; init; }

        public required Int64 Custom_Country { get; init; }

        public required DateTime? Custom_Date_Archived { get; init; }

        public required DateTime? Custom_DestructionDate { get; init; }

        public required DateTime? Custom_ReviewDate { get; init; }

        public required String Updated_By_UserReferenceCode { get; init; }

        public required DateTime? Updated_At { get; init; }

        #region Debugger

        /// <summary>
        /// Adds Subject to the debugger display after whatever the base record contributes.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(this.Subject);

        #endregion

        private static Matter Parser(DataReaderParserContext Context)
        {
            // The local named DateOpened holds the DATE_CLOSED column, passed through OldIsNull.
            // Both Date_Closed and IsActive are set from it, so they always agree: a null close
            // date gives Date_Closed null and IsActive true, and any close date gives IsActive
            // false.
            DateTimeOffset? DateOpened = Context.TryParseDateTimeOffset(MatterColumns.DATE_CLOSED)
                                                .OldIsNull();

            return new Matter
            {
                Id = Context.TryParseLong(MatterColumns.NUMBER),
                ClientId = Context.TryParseLong(MatterColumns.CLIENT_NUMBER),
                PracticeAreaId = Context.TryParseLong(MatterColumns.GROUP_NUMBER),
                IsActive = DateOpened is null,

                Date_Opened = Context.TryParseDateTime(MatterColumns.DATE_OPENED)
                                                              .OldIsNull<DateTime>(),

                Date_Closed = DateOpened,

                Subject = Context.TryParseString(MatterColumns.MAT_NAME, true),
                Description = Context.TryParseString(MatterColumns.MAT_NARRATIVE, true),
                Partner = Context.TryParseString(MatterColumns.PARTNER_ID, true),
                Controller = Context.TryParseString(MatterColumns.CONTROLLER_ID, true),
                Author = Context.TryParseString(MatterColumns.AUTHOR_ID, true),

                Note = Context.TryParseString(MatterColumns.COMMENT, true),
                ReferenceCode = Context.TryParseString(MatterColumns.MATTER, true),

                // Additional fields
                Custom_Date_Archived = Context.TryParseDateTime(MatterColumns.ARCHIVE_DATE)
                                              .OldIsNull<DateTime>(),

                Custom_BillingPlan = Context.TryParseString(MatterColumns.BILLING_PLAN, true),
                Custom_Billing_Trigger = Context.TryParseDecimal(MatterColumns.BILLING_TRIGGER),
                Custom_ReferredBy = Context.TryParseString(MatterColumns.REFERRED_BY, true),
                Custom_Party1 = Context.TryParseString(MatterColumns.PARTY_1, true),
                Custom_Party2 = Context.TryParseString(MatterColumns.PARTY_2, true),
                Custom_Party3 = Context.TryParseString(MatterColumns.PARTY_3, true),
                Custom_LabelCode = Context.TryParseString(MatterColumns.LABEL_CODE, true),
                Custom_EmployeeDepartment = Context.TryParseString(MatterColumns.EMPL_DEPT, true),
                Custom_DebtorContact = Context.TryParseString(MatterColumns.DEBTOR, true),

                Custom_DestructionDate = Context.TryParseDateTime(MatterColumns.DESTROY_DATE)
                                                .OldIsNull<DateTime>(),

                Custom_ReviewDate = Context.TryParseDateTime(MatterColumns.REVIEW_DATE)
                                           .OldIsNull<DateTime>(),

                Custom_Country = Context.TryParseLong(MatterColumns.COUNTRY),

                Updated_At = Context.Mod_Date(MatterColumns.MOD_DATE),
                Updated_By_UserReferenceCode = Context.ModBy(MatterColumns.MOD_BY),
            };
        }

        public static IAsyncEnumerable<Matter> ListAsync(String ConnectionString,
                                                         DatabaseConnectionType ConnectionType,
                                                         CancellationToken Token = default)
        {
            // Rows whose DATE_OPENED is null or 0 are dropped. CLOSE_STATUS must be empty, 'N',
            // 'Y' or null, so a row with any other status code never reaches Parser. The table and
            // column names are interpolated from constants, not from caller input.
            String SQL = $"SELECT * FROM {MatterTable.TABLE_NAME} WHERE {MatterColumns.DATE_OPENED} IS NOT NULL AND {MatterColumns.DATE_OPENED} <> 0 AND ({MatterColumns.CLOSE_STATUS} IN ('', 'N', 'Y') OR {MatterColumns.CLOSE_STATUS} IS NULL)";

            // The connection string, connection type and token go straight through; the explicit
            // type argument names the record that Parser builds.
            return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }

    }
}
