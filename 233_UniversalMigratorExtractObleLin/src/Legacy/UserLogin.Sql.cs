/*
 * Builds the select for the clock sign-in table: row id, user id, sign-in name and password. Rows
 * are ordered by the userid member of the table alias rather than by id.
 */
using UniversalMigrator.Storage.Legacy;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.StoredProcedures;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.Tables;

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    partial record UserLogin
    {
        public static class Columns
        {
            /// <summary>
            /// The sign-in name ends up in the record's UserName property.
            /// </summary>
            public static Identifier SignInName() => TBLClockSignIn.SignInName;
            public static Identifier Password() => TBLClockSignIn.Password;
            /// <summary>
            /// The UserId alias is given to the table's Id column.
            /// </summary>
            public static Identifier UserId() => TBLClockSignIn.UserId;
            /// <summary>Identifies the rowid column (i.e. 's.rowid').</summary>
            public static Identifier Id() => TBLClockSignIn.__RowId.Qualified;
        }

        /// <summary>
        /// Returns data from the Clock Sign In table.
        /// </summary>
        public static string SelectListSql() => Statement.Format(@$"
SELECT
    {TBLClockSignIn.__RowId} AS {Columns.Id()},
    {TBLClockSignIn.Id} AS {Columns.UserId()},
    {TBLClockSignIn.SignInName} AS {Columns.SignInName()},
    {TBLClockSignIn.Password} AS {Columns.Password()}
    FROM {TBLClockSignIn} AS {s}
    ORDER BY {s.userid}");
    }
}
