/*
 * Maps each row of the legacy expenses table into an ExpenseEntry. ListAsync hands this Parser and
 * the stored SQL text to LegacyParser.ListAsync. Some columns are converted on the way in: the
 * status text goes through ActivityStatuses.Parse, the invoice id through ZeroIsNull, and both
 * dates through OldIsNull.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    partial record ExpenseEntry
    {
        /// <summary>
        /// Builds one ExpenseEntry from the current row. The id columns recid, fileid and cliid are
        /// read as longs, and amount, tax and billedunits are read as decimals.
        /// </summary>
        private static ExpenseEntry Parser(DataReaderParserContext Context)
        {
            return new ExpenseEntry
            {
                Id = Context.TryParseLong(Database.recid),
                MatterId = Context.TryParseLong(Database.fileid),
                InvoiceId = Context.TryParseLong(Database.invoiceid).ZeroIsNull(),
                ClientId = Context.TryParseLong(Database.cliid),
                StatusCode = ActivityStatuses.Parse(Context.TryParseString(Database.status, AllowNull: true)),
                ExpenseActivityTemplate_Id = Context.TryParseString(Database.expid, AllowNull: true),
                Date = Context.TryParseDateOnly(Database.adate).OldIsNull(),
                Description = Context.TryParseString(Database.description, AllowNull: true),
                Amount = Context.TryParseDecimal(Database.amount),
                Tax = Context.TryParseDecimal(Database.tax),
                Units = Context.TryParseDecimal(Database.billedunits),
                Created_At = Context.TryParseDateOnly(Database.createdDate).OldIsNull(),
                Created_ByReferenceCode = Context.TryParseString(Database.createduserid, AllowNull: true),
            };
        }

        /// <summary>
        /// Returns the async sequence from LegacyParser.ListAsync, with Parser as the per-row
        /// mapping delegate.
        /// </summary>
        public static IAsyncEnumerable<ExpenseEntry> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            String SQL = Database.SelectAllFromActExpensesTableString;

            return LegacyParser.ListAsync<ExpenseEntry>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
