/*
 * Turns rows of the employee department options query into EmployeeDepartmentOptions records.
 * ListAsync passes the row-mapping Parser and the stored SQL text to the shared
 * LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    partial record EmployeeDepartmentOptions
    {
        /// <summary>
        /// Both columns are read as strings with AllowNull. The empdepttype column becomes the
        /// string key Id, and the option column becomes Subject.
        /// </summary>
        private static EmployeeDepartmentOptions Parser(DataReaderParserContext Context)
        {
            return new EmployeeDepartmentOptions
            {
                Id = Context.TryParseString(Database.empdepttype, AllowNull: true),
                Subject = Context.TryParseString(Database.option, AllowNull: true),
            };
        }

        /// <summary>
        /// Hands the connection details, the Parser delegate, the SQL and the token to
        /// LegacyParser.ListAsync and returns its async sequence unchanged.
        /// </summary>
        public static IAsyncEnumerable<EmployeeDepartmentOptions> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            String SQL = Database.SelectAllFromEmployeeDepartmentOptionsString;

            return LegacyParser.ListAsync<EmployeeDepartmentOptions>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
