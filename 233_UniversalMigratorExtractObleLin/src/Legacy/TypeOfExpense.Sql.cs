/*
 * Builds the select for the Remotes type-of-expense table. Each Columns method returns an
 * Identifier, and SelectListSql uses those Identifiers as the aliases for the table columns. The
 * names in the result set are therefore exactly the ones TypeOfExpense.Parser reads back, so a
 * changed alias has to change on both sides.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.StoredProcedures;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.Tables;

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    partial record TypeOfExpense
    {
        /// <summary>
        /// Every alias except Id is the bare table column of the same meaning; only Id uses the
        /// Qualified form of __RowId.
        /// </summary>
        public static class Columns
        {
            public static Identifier Active() => TBLRemotesTypeOfExpense.Active;
            public static Identifier Created() => TBLRemotesTypeOfExpense.DateCreated;
            public static Identifier CreatedBy() => TBLRemotesTypeOfExpense.CreatedBy;
            public static Identifier Desc() => TBLRemotesTypeOfExpense.Description;
            /// <summary>Identifies the rowid column (i.e. 'tbr.rowid').</summary>
            public static Identifier Id() => TBLRemotesTypeOfExpense.__RowId.Qualified;
            public static Identifier LastUpd() => TBLRemotesTypeOfExpense.DateLastModified;
            public static Identifier LastUpdBy() => TBLRemotesTypeOfExpense.LastModifiedBy;
            /// <summary>
            /// The select wraps this column in ISNULL with 0.00, so a NULL markup reaches the
            /// parser as zero rather than as NULL.
            /// </summary>
            public static Identifier MarkUp() => TBLRemotesTypeOfExpense.MarkupPerc;
            /// <summary>
            /// Aliased onto the table's Code column; the parser stores it in ReferenceCode.
            /// </summary>
            public static Identifier ReferenceCode() => TBLRemotesTypeOfExpense.Code;
        }

        /// <summary>
        /// Returns type of expense data from the Remotes Type Of Expense table.
        /// </summary>
        public static String SelectListSql() => Statement.Format(@$"
SELECT 
    {TBLRemotesTypeOfExpense.__RowId} AS {Columns.Id()},
    {TBLRemotesTypeOfExpense.Code} AS {Columns.ReferenceCode()},
    {TBLRemotesTypeOfExpense.Description} AS {Columns.Desc()},
    {TBLRemotesTypeOfExpense.Active} AS {Columns.Active()},
    ISNULL({TBLRemotesTypeOfExpense.MarkupPerc},0.00) AS {Columns.MarkUp()},
    {TBLRemotesTypeOfExpense.DateCreated} AS {Columns.Created()},
    {TBLRemotesTypeOfExpense.CreatedBy} AS {Columns.CreatedBy()},
    {TBLRemotesTypeOfExpense.DateLastModified} AS {Columns.LastUpd()},
    {TBLRemotesTypeOfExpense.LastModifiedBy} AS {Columns.LastUpdBy()}
    FROM {TBLRemotesTypeOfExpense} AS {tbr}
    ORDER BY {tbr.id}");
    }
}
