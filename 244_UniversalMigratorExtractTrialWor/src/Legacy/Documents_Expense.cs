/*
 * Reads every row of the Documents_Expense table into immutable expense document records and
 * renders them as text. ListAsync hands the query and the static Parser to LegacyParser.ListAsync
 * and returns the resulting async sequence. Parser fills the shared base fields plus payee, cost,
 * due, check number and invoice link. Links and PrintMembers extend the base versions, so the
 * invoice link and the extra fields follow whatever the base supplies.
 */
#pragma warning disable CA1707

using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
    internal record Documents_Expense : Documents__Base
    {
        /// <summary>
        /// Maps one reader row by column name. The intake and contact parents are left at default
        /// because an expense row is tied only to a case. CaseID goes through ZeroIsNull and both
        /// dates go through OldIsNull before being stored.
        /// </summary>
        private static Documents_Expense Parser(DataReaderParserContext Context)
            => new()
            {
                Id                      = Context.TryParseLong("ID"),
                Parent_MatterId_CaseTable = Context.TryParseLong("CaseID").ZeroIsNull(),
                Parent_MatterId_Intake  = default,
                Parent_ContactId_Contacts = default,
                Description             = Context.TryParseString("Description"),
                Link_Primary            = Context.TryParseString("Link_Primary"),
                Link_Invoice            = Context.TryParseString("l_Invoice"),
                CheckNumber             = Context.TryParseString("CheckNum"),
                Cost                    = Context.TryParseDecimal("Cost"),
                Due                     = Context.TryParseDecimal("Due"),
                Payee                   = Context.TryParseString("Payee"),
                Created_At              = Context.TryParseDateTime("DateCreated").OldIsNull(),
                Created_By_Name         = Context.TryParseString("CreatedBy"),
                Updated_At              = Context.TryParseDateTime("ModifDate").OldIsNull(),
                Updated_By_Name         = Context.TryParseString("ModifBy")
            };

        public static IAsyncEnumerable<Documents_Expense> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SqlCommand = @"SELECT * FROM [Documents_Expense]";

            // Returns LegacyParser's sequence directly, passing Token through so enumeration can
            // be cancelled.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
        }

        public override Dictionary<string, string> Links()
        {
            // Starting from the base dictionary keeps the primary link and any other base entries.
            // The invoice link is then added under the key "Invoice".
            Dictionary<string, string> Results = base.Links();

            SetLink(Results, Link_Invoice, "Invoice");
            
            return Results;
        }

        public required string  Payee       { get; init; }
        public required decimal Cost        { get; init; }

        public required decimal Due         { get; init; }

        public required string CheckNumber { get; init; }
        
        public required string Link_Invoice { get; init; }

        public override string ToString()
        {
            StringBuilder fieldbuilder = new();

            fieldbuilder.Append("Documents_Expense { ");
            // PrintMembers here always returns true, so the trailing space is always added, e.g.
            // "Documents_Expense { <base members>, Payee = X, Cost = 12.50, Due = 0, CheckNumber =
            // 1001, Link_Invoice = Y }".
            if (PrintMembers(fieldbuilder))
                fieldbuilder.Append(' ');
            fieldbuilder.Append('}');

            return fieldbuilder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // The comma is written only when the base printed something, so an empty base output
            // leaves no leading separator.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Payee = ");
            builder.Append(this.Payee);
            builder.Append(", Cost = ");
            // decimal.ToString uses the current culture, so Cost and Due can print with a comma as
            // the decimal separator on some machines.
            builder.Append(this.Cost.ToString());
            builder.Append(", Due = ");
            builder.Append(this.Due.ToString());
            builder.Append(", CheckNumber = ");
            builder.Append(this.CheckNumber);
            builder.Append(", Link_Invoice = ");
            builder.Append(this.Link_Invoice);
            return true;
        }
    }
}
