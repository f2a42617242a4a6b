/*
 * Reads task categories from the SCANTASKNO table into immutable TaskCategory records. ListAsync
 * passes a fixed query and the private Parser to LegacyParser.ListAsync, which applies Parser to
 * each row it reads. The record's long Id comes from tatno, and its code and description fill
 * ReferenceCode and Subject.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy
{
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    internal record TaskCategory : LegacyRecord<long>
    {
        public required string ReferenceCode { get; init; }
        public required string Subject { get; init; }

        /// <summary>
        /// Builds the debugger view by adding the reference code as a postfix and the subject as
        /// data to the base record's display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder (Builder).Postfix.Add (ReferenceCode).Data.Add (Subject);
        }
        
        /// <summary>
        /// Maps one row to a record by column name, and passes SafeNulls for both text columns.
        /// </summary>
        private static TaskCategory Parser(DataReaderParserContext Context)
        {
            return new TaskCategory()
            {
                Id = Context.TryParseLong ("tatno"),
                ReferenceCode = Context.TryParseString ("tatcode", SafeNulls: true),
                Subject = Context.TryParseString ("tatdesc", SafeNulls: true),
            };
        }

        /// <summary>
        /// Returns the rows lazily as an async sequence, and forwards the token so the caller can
        /// cancel the read.
        /// </summary>
        public static IAsyncEnumerable<TaskCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string SQL = """
                SELECT	tatno, tatcode, tatdesc
                FROM	SCANTASKNO;
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
        
    }
}
