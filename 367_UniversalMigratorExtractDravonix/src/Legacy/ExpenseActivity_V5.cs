/*
 * Reads expense rows from a V5 Dravonix database into ExpenseActivity_V5 records. ListAsync passes
 * the V5 expense query text, the connection details, the token and Parser to
 * LegacyParser.ListAsync and returns that async sequence, the same route the V4 reader takes.
 */
using System;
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
    internal record ExpenseActivity_V5 : Activity_V5
    {
        public required ArTransactionType Type {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required string ArTransactionCategoryId {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        /// <summary>
        /// The four amounts come from Ts_Amount, Ts_AmountW, Exp_BillAmt and Ts_Edited; the last of
        /// these, not Ts_AmountW, feeds Amount_OurEdit.
        /// </summary>
        public required decimal Amount_Original {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Amount_Edit {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Amount_Bill {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }

        public required decimal Amount_OurEdit {[DebuggerStepThrough]get;[DebuggerStepThrough]init; }      

        /// <summary>
        /// Unlike the V4 parser, ids are resolved through Context.Oid, ClientOid, CaseOid and
        /// PersonOid, and the invoice through InvoiceNumber, rather than parsed as plain numbers.
        /// The date comes from Ts_Date and the description from Context.Notes.
        /// </summary>
        private static ExpenseActivity_V5 Parser(DataReaderParserContext Context)
        {
            var x = Context.TryParseDateTime(Ts_Date);
            // OffInvoice is set to false for every V5 row, because no column is read for it.
            var result = new ExpenseActivity_V5
            {
                Id = Context.Oid(Exp_ExpOID),
                ContactId = Context.ClientOid(Exp_ClientOID),
                MatterId = Context.CaseOid(Exp_CaseOID),
                UserId = Context.PersonOid(Exp_PsOID),
                InvoiceId = Context.InvoiceNumber(Exp_InvNo),
                ArTransactionCategoryId = Context.Code(Exp_ExpTypeID),
                Code_Phase = Context.TryParseString(Exp_Phase, true),
                Code_Task = Context.TryParseString(Exp_Task, true),
                Type = Context.TryParseArTransactionType(Ts_Type),
                Amount_Original = Context.TryParseDecimal(Ts_Amount),
                Amount_Edit = Context.TryParseDecimal(Ts_AmountW),
                Amount_Bill = Context.TryParseDecimal(Exp_BillAmt),
                Amount_OurEdit = Context.TryParseDecimal(Ts_Edited),
                Date = x,
                Description = Context.Notes(Exp_Desc1),
                OffInvoice = false
            };
            return result;
        }

        /// <summary>
        /// Same contract as the V4 ListAsync; only the query text and the parser differ.
        /// </summary>
        public static IAsyncEnumerable<ExpenseActivity_V5> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var sql = Dravonix_V5_SQL_Expenses_List;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
