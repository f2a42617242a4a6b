/*
 * Builds the select for the Remotes user category table, aliasing four columns through Columns and
 * ordering rows by the id member of the table alias.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.StoredProcedures;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.Tables;

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    partial record UserCategory
    {
#pragma warning disable CA1707 // Remove the underscores from member name

        public static class Columns
        {
            public static Identifier Created() => TBLRemotesUserCategory.Created;
            /// <summary>Identifies the rowid column (i.e. 'u.rowid').</summary>
            public static Identifier Id() => TBLRemotesUserCategory.__RowId.Qualified;
            /// <summary>
            /// The table's Name column is selected under the Description alias, which is the Name
            /// identifier itself.
            /// </summary>
            public static Identifier Description() => TBLRemotesUserCategory.Name;
            /// <summary>
            /// Reference_Code keeps its underscore, which is why CA1707 is disabled around this
            /// class.
            /// </summary>
            public static Identifier ReferenceCode() => TBLRemotesUserCategory.Reference_Code;
        }
#pragma warning restore CA1707

        /// <summary>
        /// Returns User Category data from the Remotes Category table.
        /// </summary>
        public static String SelectListSql() => Statement.Format(@$"
SELECT
    {TBLRemotesUserCategory.__RowId} AS {Columns.Id()},
    {TBLRemotesUserCategory.Reference_Code} AS {Columns.ReferenceCode()},
    {TBLRemotesUserCategory.Name} AS {Columns.Description()},
    {TBLRemotesUserCategory.Created} AS {Columns.Created()}
    FROM {TBLRemotesUserCategory} AS {u}
    ORDER BY {u.id}");

    }
}
