/*
 * Loads users from the EMPL_META table into User records. ListAsync runs a query that keeps only
 * rows whose EmplType is 3, sorted by name. LegacyParser applies Parser to each row. Parser fills
 * both the record Id, from EmplId, and a separate Empl number, and it negates the table's inactive
 * flag into IsActive. The UserCache lookups later index these records by Empl, ReferenceCode and
 * UserName.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy
{
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    internal record User : LegacyRecord<long>
    {
        public required long Empl { get; init; }
        public required string FullName { get; init; }
        public required bool IsActive { get; init; }
        public required decimal Rate { get; init; }
        public required string ReferenceCode { get; init; }
        public required string UserName { get; init; }

        /// <summary>
        /// Builds the debugger view: the full name as data, the reference code as a postfix, and an
        /// enabled or disabled status taken from IsActive.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder (Builder).Data.Add (FullName).Postfix.Add (ReferenceCode).Status.IsEnabled (IsActive);
        }
        
        /// <summary>
        /// Text columns use SafeNulls. Rate comes from CostRate as a decimal. The comparison with
        /// false inverts inactiveEmpl, so a row flagged inactive yields IsActive false.
        /// </summary>
        private static User Parser(DataReaderParserContext Context)
        {
            return new User()
            {
                Id = Context.TryParseLong ("EmplId"),
                Empl = Context.TryParseLong ("empl"),
                FullName = Context.TryParseString ("emplname", SafeNulls: true),
                IsActive = Context.TryParseBool ("inactiveEmpl") == false /*converting to truthy now from NOT empl.inactiveEmpl*/,
                Rate = Context.TryParseDecimal ("CostRate"),
                ReferenceCode = Context.TryParseString ("emply4key", SafeNulls: true),
                UserName = Context.TryParseString ("emlogname", SafeNulls: true),
            };
        }

        /// <summary>
        /// The query names the database and schema in full rather than relying on the connection's
        /// default database. Rows arrive ordered by emplname.
        /// </summary>
        public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string SQL = """
                SELECT  	[EmplId], [empl], [emplname], [inactiveEmpl], [CostRate], [emply4key], [emlogname]
                FROM		TSCV12.[dbo].[EMPL_META]
                WHERE		[EmplType] = 3
                ORDER BY    [emplname]
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
        
    }
}
