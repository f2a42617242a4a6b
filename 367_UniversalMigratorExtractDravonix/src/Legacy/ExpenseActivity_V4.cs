/*
 * Reads expense rows from a V4 Dravonix database into immutable ExpenseActivity_V4 records.
 * ListAsync passes the V4 expense query text from Resources to LegacyParser.ListAsync, together
 * with the connection details, the cancellation token and the private Parser, and returns the
 * resulting async sequence. Parser builds one record from a DataReaderParserContext by reading
 * columns through name constants from Resources.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.Dravonix.Resources;
#pragma warning disable RCS1140 // Add exception documentation
#pragma warning disable RCS1194 // Implement exception constructors
namespace UniversalMigrator.Extract.Dravonix.Legacy
{
    /// <summary>
    /// Adds allocation, payment and two sets of totals to the Activity_V4 members; every addition
    /// is a required init-only property, so each must be set in the object initializer.
    /// </summary>
    internal record ExpenseActivity_V4 : Activity_V4
    {
        /// <summary>
        /// Nullable because Parser passes the Exp_AllocGroupID value through ZeroIsNull before
        /// storing it.
        /// </summary>
        public required long? AllocationGroupId {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal AllocationAmount {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required string CheckNumber {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required string ReceivedFrom {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required string PaidTo {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required string InvoicePaymentTypeId {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Units {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        /// <summary>
        /// The three ToUs totals come from Exp_ExpTotOrig, Exp_ExpTotEdit and Exp_TotBill, in
        /// original, edit, bill order.
        /// </summary>
        public required decimal Total_ToUs_Original {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Total_ToUs_Edit {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Total_ToUs_Bill {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        /// <summary>
        /// The three ToClient totals come from Exp_TotalPrice, Exp_TotalPriceEdit and
        /// Exp_TotalPriceBill, in the same order.
        /// </summary>
        public required decimal Total_ToClient_Original {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Total_ToClient_Edit {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Total_ToClient_Bill {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        /// <summary>
        /// Only delegates to the base, so the debugger display shows none of the expense fields
        /// added here.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder);

        /// <summary>
        /// A new property on this record needs a mapping here too, because a required member left
        /// out of the initializer does not compile. Text columns use TryParseString with true, the
        /// description comes from Context.Desc over Exp_ExpDes, and the payment type from
        /// Context.Code.
        /// </summary>
        private static ExpenseActivity_V4 Parser(DataReaderParserContext Context) => new ExpenseActivity_V4
        {
            Id = Context.TryParseLong(Exp_ID),
            ClientDisplayNumber = Context.TryParseString(Exp_ClNO, true),
            MatterDisplayNumber = Context.TryParseString(Exp_CaseNO, true),
            Date = Context.TryParseDateTime(Exp_ExpDate),
            Description = Context.Desc(1, 4, Exp_ExpDes),
            UserDisplayNumber = Context.TryParseString(Exp_PsNO, true),
            InvoiceId = Context.TryParseLong(Exp_Inv).ZeroIsNull(),
            OffInvoice = Context.TryParseBoolYN(Exp_OffInv),
            AllocationGroupId = Context.TryParseLong(Exp_AllocGroupID).ZeroIsNull(),
            AllocationAmount = Context.TryParseDecimal(Exp_Alloc),
            CheckNumber = Context.TryParseString(Exp_Check, true),
            ReceivedFrom = Context.TryParseString(Exp_RecFrom, true),
            PaidTo = Context.TryParseString(Exp_PaidTo, true),
            InvoicePaymentTypeId = Context.Code(Exp_PayID),
            Units = Context.TryParseDecimal(Exp_Units),
            Total_ToUs_Original = Context.TryParseDecimal(Exp_ExpTotOrig),
            Total_ToUs_Edit = Context.TryParseDecimal(Exp_ExpTotEdit),
            Total_ToUs_Bill = Context.TryParseDecimal(Exp_TotBill),
            Total_ToClient_Original = Context.TryParseDecimal(Exp_TotalPrice),
            Total_ToClient_Edit = Context.TryParseDecimal(Exp_TotalPriceEdit),
            Total_ToClient_Bill = Context.TryParseDecimal(Exp_TotalPriceBill)
        };

        public static IAsyncEnumerable<ExpenseActivity_V4> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var sql = Dravonix_V4_SQL_Expenses_List;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
