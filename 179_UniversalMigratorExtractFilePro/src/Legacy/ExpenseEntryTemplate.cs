/*
 * Maps rows of a legacy expense-template table into immutable records and renders them as readable
 * text. ListAsync passes the static Parser and a stored query statement to LegacyParser.ListAsync,
 * which returns the records as an asynchronous stream built with Parser. ToString and PrintMembers
 * replace the compiler-generated record printing so that all labels come from the shared Strings
 * resources.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy
{
    /// <summary>
    /// Represents an <see href="https://pro.filepro.com/help/wdwin/en/html/dbm_files_7.htm">ExpenseEntryTemplate</see> entity.
    /// </summary>
    record ExpenseEntryTemplate : LegacyRecord<string>
    {
        public required string Cost_Account { get; init; }

        public required string? Subject { get; init; }

        public required decimal? Amount { get; init; }

        public required bool IsActive { get; init; }

        public required string? TaxCode { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

        /// <summary>
        /// Id is read from the same Template_ID field that ExpenseEntry stores as its
        /// ExpenseEntryTemplateId, so an entry can be matched to its template by this key.
        /// </summary>
        static ExpenseEntryTemplate Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(Fields.Expense_Entry.Template_ID),
                Cost_Account = Context.TryParseString(Fields.Expense_Entry.Template_Cost_Account),
                Subject = Context.TryParseString(Fields.Expense_Entry.Template_Subject),
                Amount = Context.TryParseDecimal(Fields.Expense_Entry.Template_Amount),
                IsActive = Context.TryParseBool(Fields.General.Active),
                TaxCode = Context.TryParseString(Fields.Expense_Entry.Template_TaxCode),
            };

        /// <summary>
        /// Building the stream does not query anything itself; the statement and the cancellation
        /// token are handed to LegacyParser unchanged.
        /// </summary>
        public static IAsyncEnumerable<ExpenseEntryTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Request = Strings.ExpenseEntryTemplate.Statement;

            return LegacyParser.ListAsync<ExpenseEntryTemplate>(ConnectionString, ConnectionType, Parser, Request, Token);
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(Strings.ExpenseEntryTemplate.ResultHeader);
            builder.Append(Strings.Common.DisplayClassEnd);
            // This override of PrintMembers always returns true, so a space is always written
            // before the closing brace.
            if (this.PrintMembers(builder))
                builder.Append(' ');

            builder.Append('}');

            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // Base members are written first, and the separator is added only when the base
            // reports that it wrote something.
            if (base.PrintMembers(builder))
                builder.Append(Strings.Common.DisplayPreviousMember);

            builder.Append(Strings.ExpenseEntryTemplate.CostAccountKey);
            builder.Append(this.Cost_Account);
            builder.Append(Strings.Common.SubjectKey);
            builder.Append((string?)this.Subject);
            // The amount label is reused from ExpenseEntry rather than defined for templates.
            builder.Append(Strings.ExpenseEntry.AmountKey);
            builder.Append((string?)this.Amount.ToString());
            builder.Append(Strings.Common.IsActiveKey);
            builder.Append((string?)this.IsActive.ToString());
            builder.Append(Strings.ExpenseEntryTemplate.TaxCodeKey);
            builder.Append((string?)this.TaxCode);

            return true;
        }
    }
}
