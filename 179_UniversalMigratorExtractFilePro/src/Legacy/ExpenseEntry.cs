using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy
{
    /// <summary>
    /// Represents an <see href="https://pro.filepro.com/help/wdwin/en/html/dbm_files_8.htm">ExpenseEntry</see> entity.
    /// </summary>
    record ExpenseEntry : LegacyRecord<long>
    {
        /// <summary>
        /// Matter key as read from the legacy string matter field. It stays text and is not parsed
        /// to a number.
        /// </summary>
        public required string MatterId { get; init; }

        /// <summary>
        /// Invoice the transaction has been made under - Transactions are entered against matters.  Once they have been invoiced, they are transfered across to the invoice.  The invoice no field signifies which invoice this entry has been transferred to. If this field is "0" or empty, it has not been invoiced yet.
        /// </summary>
        public required long? InvoiceId { get; init; }

        /// <summary>
        /// The template from which this Expense Entry was raised
        /// </summary>
        public required string ExpenseEntryTemplateId { get; init; }

        public required ExpenseTransactionType TransactionType { get; init; }

        /// <summary>
        /// User entered reference - used to identify supporting documentation etc
        /// </summary>
        public required string ReferenceCode { get; init; }

        public required DateTime? TransDate { get; init; }

        /// <summary>
        /// Date transaction was entered from transaction entry screen
        /// </summary>
        public required DateTime? ProcessDate { get; init; }

        public required string Description { get; init; }

        /// <summary>
        /// Ordering value within the matter as read from Display_Order.
        /// </summary>
        public required long DisplayOrder { get; init; }

        /// <summary>
        /// Amount of hours or items spent in the transaction
        /// </summary>
        public required decimal? Quantity { get; init; }

        /// <summary>
        /// Transaction amount - this will be blank for time entry
        /// </summary>
        public required decimal Amount { get; init; }

        /// <summary>
        /// Has this expense entry been invoiced? With the great benefit of time ....we have decided to remove this field in favour of the invoice no field to indicate if the expense has been invoiced..  This field contined to take time, and was really just duplicating information..
        /// </summary>
        public required bool IsBilled { get; init; }

        /// <summary>
        /// Write off flag - This expense entry has been written off
        /// </summary>
        public required bool IsWriteOff { get; init; }

        public required bool IsReversed { get; init; }

        public required DateTime? Created_At { get; init; }

        /// <summary>
        /// The debugger view shows the description as data, followed by the matter and invoice as
        /// identifiers.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description).Id.Add(this.MatterId).Id.Add(this.InvoiceId);

        /// <summary>
        /// Maps one row of the ExpenseEntry statement to a record. Each property is read by field
        /// name, so the order of assignments does not matter.
        /// </summary>
        static ExpenseEntry Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseLong(Fields.Expense_Entry.Id),
                ReferenceCode = Context.TryParseString(Fields.Expense_Entry.Ref_Code),
                ExpenseEntryTemplateId = Context.TryParseString(Fields.Expense_Entry.Template_ID),
                MatterId = Context.TryParseString(Fields.General.Matter_ID_string),
                InvoiceId = Context.TryParseLong(Fields.Expense_Entry.Invoice_No).ZeroOrLessIsNull(),
                Quantity = Context.TryParseDecimal(Fields.Expense_Entry.Qty),
                TransactionType = ExpenseTransactionTypes.Parse(Context.TryParseString(Fields.Expense_Entry.Trans_Type)),
                DisplayOrder = Context.TryParseLong(Fields.Expense_Entry.Display_Order),
                Description = Context.TryParseString(Fields.General.Description),
                TransDate = Context.TryParseDateTime(Fields.Expense_Entry.Trans_Date).OldIsNull(default(DateTime?)),
                ProcessDate = Context.TryParseDateTime(Fields.Expense_Entry.Process_Date).OldIsNull(default(DateTime?)),
                Amount = Context.TryParseDecimal(Fields.Expense_Entry.Amount),
                IsBilled = Context.TryParseBool(Fields.Expense_Entry.Billed),
                IsWriteOff = Context.TryParseBool(Fields.Expense_Entry.Write_Off),
                IsReversed = Context.TryParseBool(Fields.Expense_Entry.Reversed),
                Created_At = Context.TryParseDateTime(Fields.Expense_Entry.Process_Date).OldIsNull(default(DateTime?)),
            };

        /// <summary>
        /// The rows are read lazily as the caller enumerates, and the token is passed through to
        /// the underlying read.
        /// </summary>
        public static IAsyncEnumerable<ExpenseEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Request = Strings.ExpenseEntry.Statement;

            return LegacyParser.ListAsync<ExpenseEntry>(ConnectionString, ConnectionType, Parser, Request, Token);
        }

        /// <summary>
        /// Produces the same header, brace and spacing shape as the compiler-generated record
        /// ToString, but it uses the shared display strings.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(Strings.ExpenseEntry.ResultHeader);
            builder.Append(Strings.Common.DisplayClassEnd);
            if (this.PrintMembers(builder))
                builder.Append(' ');

            builder.Append('}');

            return builder.ToString();
        }

        /// <summary>
        /// Appends every member after the base members, with a separator only when the base wrote
        /// something. It always returns true, so ToString always adds the closing space before the
        /// brace.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(Strings.Common.DisplayPreviousMember);

            builder.Append(Strings.Common.IdKey);
            builder.Append(this.MatterId);
            builder.Append(Strings.ExpenseEntry.InvoiceIdKey);
            // Nullable values are converted with ToString, so a null invoice, date or quantity
            // prints as empty text after its key.
            builder.Append((string?)this.InvoiceId.ToString());
            builder.Append(Strings.ExpenseEntry.ExpenseEntryTemplateIdKey);
            builder.Append(this.ExpenseEntryTemplateId);
            builder.Append(Strings.ExpenseEntry.TransactionTypeKey);
            builder.Append(this.TransactionType.ToString());
            builder.Append(Strings.ExpenseEntry.ReferenceCodeKey);
            builder.Append(this.ReferenceCode);
            builder.Append(Strings.ExpenseEntry.TransDateKey);
            builder.Append((string?)this.TransDate.ToString());
            builder.Append(Strings.ExpenseEntry.ProcessDateKey);
            builder.Append((string?)this.ProcessDate.ToString());
            builder.Append(Strings.Common.DataKey);
            builder.Append(this.Description);
            builder.Append(Strings.ExpenseEntry.DisplayOrderKey);
            builder.Append((string?)this.DisplayOrder.ToString());
            builder.Append(Strings.ExpenseEntry.QuantityKey);
            builder.Append((string?)this.Quantity.ToString());
            builder.Append(Strings.ExpenseEntry.AmountKey);
            builder.Append((string?)this.Amount.ToString());
            builder.Append(Strings.ExpenseEntry.IsBilledKey);
            builder.Append((string?)this.IsBilled.ToString());
            builder.Append(Strings.ExpenseEntry.IsWriteOffKey);
            builder.Append((string?)this.IsWriteOff.ToString());
            builder.Append(Strings.ExpenseEntry.IsReversedKey);
            builder.Append((string?)this.IsReversed.ToString());
            builder.Append(Strings.Common.CreatedAtKey);
            builder.Append((string?)this.Created_At.ToString());

            return true;
        }
    }
}
