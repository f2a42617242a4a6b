/*
 * Holds one row of the clock user table as an immutable audit record. Besides the audit fields, it
 * carries the name parts, three numeric reference ids, an employee code and a work id number.
 * ListAsync pairs the SQL from SelectListSql with the private Parser and returns the async
 * sequence produced by LegacyParser.ListAsync. The debugger display adds the first and last name
 * to whatever the base builds, and ToString with PrintMembers prints this type's thirteen fields
 * after the base members. Parser finds columns by the TBLClockUser identifiers; apart from Id,
 * these are the same identifiers the select uses as aliases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.Tables;
#pragma warning disable CA1063

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    /// <summary>
    /// Legacy data from the TBLClockUser Table.
    /// </summary>
    internal partial record User : AuditRecord<long>
    {
        /// <inheritdoc/>
        protected override Type EqualityContract => typeof(User);

        /// <summary>
        /// Gets the 'Initials'.
        /// </summary>
        public required string Initials { get; init; }

        /// <summary>
        /// Gets the 'EmployeeCode'.
        /// </summary>
        public required string EmployeeCode { get; init; }

        /// <summary>
        /// Gets the 'OfficeId'.
        /// </summary>
        public required long OfficeId { get; init; }

        /// <summary>
        /// Gets the 'DepartmentId'.
        /// </summary>
        public required long DepartmentId { get; init; }

        /// <summary>
        /// Gets the 'EmployeeTypeId'.
        /// </summary>
        public required long EmployeeTypeId { get; init; }

        /// <summary>
        /// Gets the 'FirstName'.
        /// </summary>
        public required string FirstName { get; init; }

        /// <summary>
        /// Gets the 'MiddleName'.
        /// </summary>
        public required string MiddleName { get; init; }

        /// <summary>
        /// Gets the 'LastName'.
        /// </summary>
        public required string LastName { get; init; }

        /// <summary>
        /// Gets the 'Prefix'.
        /// </summary>
        public required string Prefix { get; init; }

        /// <summary>
        /// Gets the 'Suffix'.
        /// </summary>
        public required string Suffix { get; init; }

        /// <summary>
        /// Gets the 'FullName'.
        /// </summary>
        public required string FullName { get; init; }

        /// <summary>
        /// Gets the 'SSN'.
        /// </summary>
        public required string SSN { get; init; }

        /// <summary>
        /// Gets the 'Is Active'.
        /// </summary>
        public required Boolean IsActive { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(value: new[] { FirstName, LastName });

        /// <summary>
        /// The whole table is read into one record per row. Every string column is read through
        /// TryParseString with a second argument of true. The updated-by login is read from the
        /// LastModifiedBy column, beside DateLastModified.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Required by delegate signature")]
        private static User Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong(TBLClockUser.Id),
            // Custom Reference Fields
            EmployeeTypeId = Context.TryParseLong(TBLClockUser.EmployeeTypeId),
            OfficeId = Context.TryParseLong(TBLClockUser.OfficeId),
            DepartmentId = Context.TryParseLong(TBLClockUser.DepartmentId),

            EmployeeCode = Context.TryParseString(TBLClockUser.AltEmployeeNumber,true),
            Initials = Context.TryParseString(TBLClockUser.Initials,true),
            Prefix = Context.TryParseString(TBLClockUser.Prefix,true),
            FirstName = Context.TryParseString(TBLClockUser.FirstName,true),
            MiddleName = Context.TryParseString(TBLClockUser.MiddleName,true),
            LastName = Context.TryParseString(TBLClockUser.LastName,true),
            Suffix = Context.TryParseString(TBLClockUser.Suffix,true),
            FullName = Context.TryParseString(TBLClockUser.FullName,true),

            IsActive = Context.IsActive(TBLClockUser.Active),
            SSN = Context.TryParseString(TBLClockUser.WorkIdNumber,true),
            Created_At = Context.Created_At(TBLClockUser.DateCreated),
            Created_By_Login = Context.Created_By(TBLClockUser.CreatedBy),        
            Updated_At = Context.Updated_At(TBLClockUser.DateLastModified),
            Updated_By_Login = Context.Created_By(TBLClockUser.LastModifiedBy),
        };

        /// <summary>
        /// Returns a list of <see cref="User"/> records read from the current ObleLin Legacy database.
        /// </summary>
        public static IAsyncEnumerable<User> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The select has no filter, so inactive users are returned as well; IsActive only
            // carries the flag through to the record.
            var SqlStatement = SelectListSql();

            // Parser is passed as a method group, so its signature has to match the delegate type
            // that LegacyParser.ListAsync takes; Token is passed through unchanged.
            return LegacyParser.ListAsync(
                ConnectionString: ConnectionString,
                ConnectionType: ConnectionType,
                Parser: Parser,
                Query: SqlStatement,
                Token: Token);
        }

        /// <inheritdoc/>
        public override String ToString()
        {
            // The record name comes from nameof, so renaming the type keeps the printed name in
            // step.
            var builder = new StringBuilder();
            builder.Append(value: nameof(User));
            builder.Append(value: " { ");
            // PrintMembers always returns true here, so the text reads 'User { ... }' with a space
            // before the closing brace.
            if (PrintMembers(builder))
                builder.Append(value: ' ');
            builder.Append(value: '}');
            return builder.ToString();
        }

        /// <inheritdoc/>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // After the optional comma, the fields follow in the fixed order below, each as 'Name
            // = value' and separated by ', '. For example, if the base wrote 'Id = 7', the text
            // goes on as 'Id = 7, Initials = AB, EmployeeCode = ...'.
            if (base.PrintMembers(builder))
                builder.Append(value: ", ");
            builder.Append(value: nameof(Initials));
            builder.Append(value: " = ");
            builder.Append(value: this.Initials);
            builder.Append(value: ", ");
            builder.Append(value: nameof(EmployeeCode));
            builder.Append(value: " = ");
            builder.Append(value: this.EmployeeCode);
            builder.Append(value: ", ");
            builder.Append(value: nameof(OfficeId));
            builder.Append(value: " = ");
            // Long values are appended as plain digits, e.g. 'OfficeId = 12'.
            builder.Append(value: this.OfficeId);
            builder.Append(value: ", ");
            builder.Append(value: nameof(DepartmentId));
            builder.Append(value: " = ");
            builder.Append(value: this.DepartmentId);
            builder.Append(value: ", ");
            builder.Append(value: nameof(EmployeeTypeId));
            builder.Append(value: " = ");
            builder.Append(value: this.EmployeeTypeId);
            builder.Append(value: ", ");
            builder.Append(value: nameof(FirstName));
            builder.Append(value: " = ");
            // StringBuilder appends nothing for a null string, so a missing name prints as
            // 'FirstName = ' followed directly by the separator.
            builder.Append(value: this.FirstName);
            builder.Append(value: ", ");
            builder.Append(value: nameof(MiddleName));
            builder.Append(value: " = ");
            builder.Append(value: this.MiddleName);
            builder.Append(value: ", ");
            builder.Append(value: nameof(LastName));
            builder.Append(value: " = ");
            builder.Append(value: this.LastName);
            builder.Append(value: ", ");
            builder.Append(value: nameof(Prefix));
            builder.Append(value: " = ");
            // Prefix and Suffix are printed after LastName here, not in the order SelectListSql
            // selects them.
            builder.Append(value: this.Prefix);
            builder.Append(value: ", ");
            builder.Append(value: nameof(Suffix));
            builder.Append(value: " = ");
            builder.Append(value: this.Suffix);
            builder.Append(value: ", ");
            builder.Append(value: nameof(FullName));
            builder.Append(value: " = ");
            // FullName is printed as stored in the table, not rebuilt from the parts above.
            builder.Append(value: this.FullName);
            builder.Append(value: ", ");
            builder.Append(value: nameof(SSN));
            builder.Append(value: " = ");
            builder.Append(value: this.SSN);
            builder.Append(value: ", ");
            builder.Append(value: nameof(IsActive));
            builder.Append(value: " = ");
            // A Boolean is appended as 'True' or 'False'; the method always returns true, so
            // ToString adds the trailing space.
            builder.Append(value: this.IsActive);
            return true;
        }
    }
}
