/*
 * Loads the Documents_Liens table into lien document records with party, amount, reduction, amount
 * due and two optional numeric references, LienRep and LienHolder. ListAsync passes the query and
 * the static Parser to LegacyParser.ListAsync. ToString and PrintMembers append these fields after
 * the base members. CaseID, LienRep and LienHolder each go through ZeroIsNull, and the creator
 * name is a fixed literal rather than a column.
 */
#pragma warning disable CA1707

using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
    internal record Documents_Liens : Documents__Base
    {
        /// <summary>
        /// The Id column name comes from nameof(Id), so renaming the property would change which
        /// column is read; the other document tables use a literal column name for Id.
        /// </summary>
        private static Documents_Liens Parser(DataReaderParserContext Context)
            => new()
            {
                Id                      = Context.TryParseLong(nameof(Id)),
                Parent_MatterId_CaseTable = Context.TryParseLong("CaseID").ZeroIsNull(),
                Parent_MatterId_Intake  = default,
                Parent_ContactId_Contacts = default,
                Description             = Context.TryParseString("Description"),
                Link_Primary            = Context.TryParseString("Link_Primary"),
                Party                   = Context.TryParseString("Party"),
                LienRep                 = Context.TryParseLong("LienRep").ZeroIsNull(),
                LienHolder              = Context.TryParseLong("LienHolder").ZeroIsNull(),
                Amount                  = Context.TryParseDecimal("Amount"),
                Reduction               = Context.TryParseDecimal("Reduction"),
                AmountDue               = Context.TryParseDecimal("AmountDue"),
                Created_At              = Context.TryParseDateTime("DateCreated").OldIsNull(),
                Created_By_Name         = "PDAXL",
                Updated_At              = Context.TryParseDateTime("ModifDate").OldIsNull(),
                Updated_By_Name         = Context.TryParseString("ModifBy")
            };

        public static IAsyncEnumerable<Documents_Liens> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SqlCommand = @"SELECT * FROM [Documents_Liens]";

            // Token is passed through so enumeration of the returned sequence can be cancelled.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
        }

        public required string Party        { get; init; }
        public required decimal Amount      { get; init; }
        public required decimal Reduction   { get; init; }
        public required decimal AmountDue   { get; init; }
        /// <summary>
        /// Nullable because ZeroIsNull is applied to both of these values when they are parsed.
        /// </summary>
        public required long? LienRep       { get; init; }
        public required long? LienHolder    { get; init; }

        public override string ToString()
        {
            StringBuilder fieldbuilder = new();

            fieldbuilder.Append("Documents_Liens { ");
            // PrintMembers always returns true here, so the output ends like "... LienHolder = 42
            // }".
            if (PrintMembers(fieldbuilder))
                fieldbuilder.Append(' ');
            fieldbuilder.Append('}');

            return fieldbuilder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // Skips the separator when the base printed nothing.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Party = ");
            builder.Append(this.Party);
            builder.Append(", Amount = ");
            // Decimals are formatted with the current culture, so the decimal separator can vary
            // by machine.
            builder.Append(this.Amount.ToString());
            builder.Append(", Reduction = ");
            builder.Append(this.Reduction.ToString());
            builder.Append(", AmountDue = ");
            builder.Append(this.AmountDue.ToString());
            builder.Append(", LienRep = ");
            // A null LienRep or LienHolder prints as an empty string, because
            // Nullable<long>.ToString returns "" when there is no value, giving e.g. "LienRep = ,
            // LienHolder = 42".
            builder.Append(this.LienRep.ToString());
            builder.Append(", LienHolder = ");
            builder.Append(this.LienHolder.ToString());
            return true;
        }
    }
}
