/*
 * Streams every row of the Matter_File_Numbers table as a record describing a physical file kept
 * for a matter. Each record holds its file number, storage location, box and comment, and is
 * linked to its matter by Matter_Id. ListAsync hands the SQL and Parser to LegacyParser.ListAsync,
 * which yields one record per row.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal record PhysicalDocument : LegacyRecord<string>
    {
        /// <summary>
        /// Matter_Id links this file entry to its matter, so one matter can have several file
        /// entries.
        /// </summary>
        public required string Matter_Id { get; init; }
        public required string FileNumber { get; init; }
        public required string Location { get; init; }
        public required string Box { get; init; }
        public required string Comment { get; init; }
        /// <summary>
        /// Only the file number is added to the base debugger display. The location, box and
        /// comment are left out.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(FileNumber);
        /// <summary>
        /// Parser reads all six columns as quoted strings, taking the id columns through
        /// EntityRelationship keys and the descriptive columns through MigrationProperty keys.
        /// </summary>
        private static PhysicalDocument Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(EntityRelationship.Id, Quote: true),
                Matter_Id = Context.TryParseString(EntityRelationship.Matter_Id, Quote: true),
                FileNumber = Context.TryParseString(MigrationProperty.FileNumber, Quote: true),
                Location = Context.TryParseString(MigrationProperty.Location, Quote: true),
                Box = Context.TryParseString(MigrationProperty.Box, Quote: true),
                Comment = Context.TryParseString(MigrationProperty.Comment, Quote: true),
            };
        public static IAsyncEnumerable<PhysicalDocument> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string Sql = """
                SELECT
                    Matter_File_Numbers.Id id,
                    Matter_File_Numbers.Matter_Id matter_id,
                    Matter_File_Numbers.FileNumber file_number,
                    Matter_File_Numbers.Location location,
                    Matter_File_Numbers.Box box,
                    Matter_File_Numbers.Comment comment
                FROM Matter_File_Numbers;
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
        }
    }
}
