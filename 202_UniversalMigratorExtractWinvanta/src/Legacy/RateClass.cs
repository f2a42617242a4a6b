/*
 * Streams every row of the Matter_Rate_Classes table as a record holding a billing rate for a
 * pairing of matter and user. Each record carries an active flag, a description and an optional
 * creation time. ListAsync passes the SQL and Parser to LegacyParser.ListAsync, which yields one
 * record per row. Unlike the string-keyed records, this record uses a numeric long Id.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal record RateClass : LegacyRecord<long>
    {
        public required string Matter_Id { get; init; }
        public required string User_Id { get; init; }
        public required bool IsActive { get; init; }
        /// <summary>
        /// The rate is held as a decimal, so the amount read from the source is not rounded to a
        /// binary floating-point value.
        /// </summary>
        public required decimal Rate { get; init; }
        public required string Description { get; init; }
        public required DateTime? Created_At { get; init; }
        /// <summary>
        /// Both Matter_Id and User_Id are shown in the debugger, because a rate class is identified
        /// by that pair.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add<string>([Matter_Id, User_Id]);
        /// <summary>
        /// Parser reads the numeric columns unquoted: the id as a long, the flag as a bool and the
        /// rate as a decimal. Only the text columns are read as quoted strings.
        /// </summary>
        private static RateClass Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseLong(MigrationProperty.Id),
                Matter_Id = Context.TryParseString(EntityRelationship.Matter_Id, Quote: true),
                User_Id = Context.TryParseString(EntityRelationship.User_Id, Quote: true),
                IsActive = Context.TryParseBool(MigrationProperty.IsActive),
                Rate = Context.TryParseDecimal(MigrationProperty.Rate),
                Description = Context.TryParseString(MigrationProperty.Description, Quote: true),
                Created_At = Context.TryParseDateTime(MigrationProperty.CreatedAt).OldIsNull(),
            };
        public static IAsyncEnumerable<RateClass> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string Sql = """
                SELECT
                    Matter_Rate_Classes.Id id,
                    Matter_Rate_Classes.Matter_Id matter_id,
                    Matter_Rate_Classes.User_Id user_id,
                    Matter_Rate_Classes.IsActive is_active,
                    Matter_Rate_Classes.Rate rate,
                    Matter_Rate_Classes.RateClassDescription rate_class_description,
                    Matter_Rate_Classes.CreateTimestamp created_at
                FROM Matter_Rate_Classes;
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
        }
    }
}
