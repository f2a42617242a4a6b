/*
 * Reads timekeeper rows from the legacy database into User records. ListAsync hands a fixed query
 * to LegacyParser.ListAsync, which calls Parser once per row, and Parser reads each field by the
 * column name held in Column. The query, the Column constants and Parser must stay in step, since
 * every field is found only by its column name.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy
{
    record User : LegacyRecord<long>
    {
        public required long? OfficeId { get; init; }
        /// <summary>
        /// Holds the timekeeper's category code, which is the key linking users to
        /// UserCategory.DisplayNumber.
        /// </summary>
        public required string UserCategoryDisplayNumber { get; init; }
        public required bool IsActive { get; init; }
        public required string FullName { get; init; }
        public required decimal DefaultRate { get; init; }
        public required string DisplayNumber { get; init; }
        public required string Phone { get; init; }
        public required string Fax { get; init; }
        public required string Email { get; init; }

        /// <summary>
        /// The debugger text adds FullName to what the base record shows.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(FullName);
        }

        static User Parser(System.Data.DataReaderParserContext Context)
        {
            return new User
            {
                Id = Context.RecordId(Column.Id),
                OfficeId = Context.TryParseLong(Column.OfficeId).DefaultIsNull(),
                UserCategoryDisplayNumber = Context.TryParseString(Column.UserCategoryDisplayNumber),
                DisplayNumber = Context.TryParseString(Column.DisplayNumber),
                FullName = Context.TryParseString(Column.FullName),
                Email = Context.TryParseString(Column.Email),
                Phone = Context.TryParseString(Column.Phone),
                Fax = Context.TryParseString(Column.Fax),
                DefaultRate = Context.TryParseDecimal(Column.DefaultRate),
                IsActive = Context.TryParseBool(Column.IsActive),
            };
        }
        /// <summary>
        /// Maps each property to its SQL column, and several names differ: DisplayNumber reads
        /// Code, FullName reads UserName, and DefaultRate reads CurrentHourlyRate.
        /// </summary>
        static class Column
        {
            public const string Id = "Id";
            public const string OfficeId = "OfficeId";
            public const string UserCategoryDisplayNumber = "TimekeeperType";
            public const string DisplayNumber = "Code";
            public const string FullName = "UserName";
            public const string Email = "Email";
            public const string Phone = "Phone";
            public const string Fax = "Fax";
            public const string DefaultRate = "CurrentHourlyRate";
            public const string IsActive = "Active";
        }

        public static IAsyncEnumerable<User> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // The LEFT JOIN keeps timekeepers that have no matching Contact. Phone, Fax and Email
            // come from the contact side, and every other column comes from Timekeeper.
            var Query = """
                SELECT
                	[t].[Id],
                	[t].[Code],
                	[t].[UserName],
                	[t].[Active],
                	[t].[TimekeeperType],
                	[t].[CurrentHourlyRate],
                	[t].[OfficeId],
                	[c].[Phone],
                	[c].[Fax],
                	[c].[Email]
                FROM
                	[Timekeeper] [t]
                LEFT JOIN [Contact] [c] ON [t].[ContactOid] = [c].[Oid]
                """;

            // Parser is passed as a method group, so it can stay private while the shared parser
            // calls it.
            return LegacyParser.ListAsync<User>(
                ConnectionString,
                ConnectionType,
                Parser,
                Query,
                Token);
        }
    }
}
