/*
 * Loads the Documents_Insurance table into insurance document records, adding policy number, claim
 * number and party to the shared base fields. ListAsync returns LegacyParser.ListAsync's sequence
 * built with the static Parser. ToString and PrintMembers chain onto the base printing. Creation
 * data is not read from the table: Created_At is left at default and Created_By_Name is a fixed
 * literal, while the update fields come from ModifDate and ModifBy.
 */
#pragma warning disable CA1707

using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
    internal record Documents_Insurance : Documents__Base
    {
        /// <summary>
        /// Columns are read by name, with CaseID passed through ZeroIsNull and ModifDate through
        /// OldIsNull. Every insurance record gets the same literal creator name regardless of the
        /// row, so grouping or filtering by creator puts all of them together.
        /// </summary>
        private static Documents_Insurance Parser(DataReaderParserContext Context)
            => new()
            {
                Id                      = Context.TryParseLong("ID"),
                Parent_MatterId_CaseTable = Context.TryParseLong("CaseID").ZeroIsNull(),
                Parent_MatterId_Intake  = default,
                Parent_ContactId_Contacts = default,
                Description             = Context.TryParseString("Description"),
                Link_Primary            = Context.TryParseString("Link_Primary"),
                PolicyNumber            = Context.TryParseString("PolicyNumber"),
                ClaimNumber             = Context.TryParseString("ClaimNumber"),
                Party                   = Context.TryParseString("Party"),
                // "There is no DateCreated in the old data.  We can add that in the new data."
                Created_At              = default,
                Created_By_Name         = "PDAXL",
                Updated_At              = Context.TryParseDateTime("ModifDate").OldIsNull(),
                Updated_By_Name         = Context.TryParseString("ModifBy")
            };

        public static IAsyncEnumerable<Documents_Insurance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SqlCommand = @"SELECT * FROM [Documents_Insurance]";

            // Token is passed through so enumeration can be cancelled.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
        }

        public required string PolicyNumber { get; init; }
        public required string ClaimNumber  { get; init; }
        public required string Party        { get; init; }

        public override string ToString()
        {
            StringBuilder fieldbuilder = new();

            fieldbuilder.Append("Documents_Insurance { ");
            // PrintMembers always returns true here, so the output ends with " }" after Party,
            // e.g. "... PolicyNumber = P1, ClaimNumber = C9, Party = Plaintiff }".
            if (PrintMembers(fieldbuilder))
                fieldbuilder.Append(' ');
            fieldbuilder.Append('}');

            return fieldbuilder.ToString();
        }


        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is skipped when the base printed nothing, so PolicyNumber then leads.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("PolicyNumber = ");
            builder.Append(this.PolicyNumber);
            builder.Append(", ClaimNumber = ");
            builder.Append(this.ClaimNumber);
            builder.Append(", Party = ");
            builder.Append(this.Party);
            return true;
        }
    }
}
