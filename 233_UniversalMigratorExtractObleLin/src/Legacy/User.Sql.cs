/*
 * Builds the select for the clock user table, aliasing each column with the matching Columns
 * Identifier and ordering rows by the id member of the table alias. User.Parser reads its fields
 * through the TBLClockUser identifiers rather than through these Columns methods, so a change to a
 * Columns mapping here is not picked up by the parser.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.StoredProcedures;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.Tables;

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    partial record User
    {
#pragma warning disable CA1707 // Remove the underscores from member name

        /// <summary>
        /// Each method except Id returns the TBLClockUser identifier of the same meaning, so the
        /// alias and the source column coincide; Id alone uses the Qualified form of __RowId.
        /// </summary>
        public static class Columns
        {
            public static Identifier Active() => TBLClockUser.Active;
            public static Identifier AltEmployeeNumber() => TBLClockUser.AltEmployeeNumber;
            /// <summary>
            /// DepartmentId, EmployeeTypeId and OfficeId are selected as plain ids, and the parser
            /// reads each of them as a long.
            /// </summary>
            public static Identifier DepartmentId() => TBLClockUser.DepartmentId;
            public static Identifier EmployeeTypeId() => TBLClockUser.EmployeeTypeId;
            public static Identifier Created() => TBLClockUser.DateCreated;
            public static Identifier CreatedBy() => TBLClockUser.CreatedBy;
            public static Identifier FirstName() => TBLClockUser.FirstName;
            /// <summary>Identifies the rowid column (i.e. 'u.rowid').</summary>
            public static Identifier Id() => TBLClockUser.__RowId.Qualified;
            public static Identifier Initials() => TBLClockUser.Initials;
            public static Identifier LastName() => TBLClockUser.LastName;
            public static Identifier LastUpd() => TBLClockUser.DateLastModified;
            public static Identifier LastUpdBy() => TBLClockUser.LastModifiedBy;
            public static Identifier MiddleName() => TBLClockUser.MiddleName;
            public static Identifier OfficeId() => TBLClockUser.OfficeId;
            public static Identifier Prefix() => TBLClockUser.Prefix;
            public static Identifier Suffix() => TBLClockUser.Suffix;
            /// <summary>
            /// FullName is selected as a stored column of its own; it is not assembled from the
            /// separate name parts.
            /// </summary>
            public static Identifier FullName() => TBLClockUser.FullName;
            /// <summary>
            /// The SSN alias is the WorkIdNumber column, and the record's SSN property is filled
            /// from it.
            /// </summary>
            public static Identifier SSN() => TBLClockUser.WorkIdNumber;
        }

#pragma warning restore CA1707

        /// <summary>
        /// Returns data from the Clock User table (pre Payroll).
        /// </summary>
        public static String SelectListSql() => Statement.Format(@$"
SELECT
    {TBLClockUser.__RowId} AS {Columns.Id()},
    {TBLClockUser.EmployeeTypeId} AS {Columns.EmployeeTypeId()},
    {TBLClockUser.OfficeId} AS {Columns.OfficeId()},
    {TBLClockUser.DepartmentId} AS {Columns.DepartmentId()},
    {TBLClockUser.AltEmployeeNumber} AS {Columns.AltEmployeeNumber()},
    {TBLClockUser.Initials} AS {Columns.Initials()},
    {TBLClockUser.Prefix} AS {Columns.Prefix()},
    {TBLClockUser.FirstName} AS {Columns.FirstName()},
    {TBLClockUser.MiddleName} AS {Columns.MiddleName()},
    {TBLClockUser.LastName} AS {Columns.LastName()},
    {TBLClockUser.Suffix} AS {Columns.Suffix()},
    {TBLClockUser.FullName} AS {Columns.FullName()},
    {TBLClockUser.Active} AS {Columns.Active()},
    {TBLClockUser.WorkIdNumber} AS {Columns.SSN()},
    {TBLClockUser.DateCreated} AS {Columns.Created()},
    {TBLClockUser.CreatedBy} AS {Columns.CreatedBy()},
    {TBLClockUser.DateLastModified} AS {Columns.LastUpd()},
    {TBLClockUser.LastModifiedBy} AS {Columns.LastUpdBy()}
    FROM {TBLClockUser} AS {u}
    ORDER BY {u.id}");

    }
}
