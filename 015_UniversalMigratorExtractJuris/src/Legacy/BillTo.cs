/*
 * Reads BillTo rows from the legacy database; each row ties a contact to an optional billing
 * attorney and an optional responsible attorney. ListAsync hands the query and the private Parser
 * to LegacyParser.ListAsync, which yields the records as an async sequence.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record BillTo : LegacyRecord<long>
    {
        public required long ContactId { get; init; }

        /// <summary>
        /// Nullable, as is ResponsibleAttorneyId, so a row can carry no attorney reference. Parser
        /// passes each value it reads through DefaultIsNull(0) before storing it.
        /// </summary>
        public required long? BillingAttorneyId { get; init; }

        public required long? ResponsibleAttorneyId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

        private static BillTo Parser(DataReaderParserContext Context) => new BillTo
        {
            Id = Context.TryParseLong("Id"),
            ContactId = Context.TryParseLong("ContactId"),

            // NOTE: Various sample Data include the value of zero quite frequently, and zero is not expected or parsable as a forward-key from
            // any of the source feeds.
            BillingAttorneyId = Context.TryParseLong("BillingAttorneyId").DefaultIsNull(0),
            ResponsibleAttorneyId = Context.TryParseLong("ResponsibleAttorneyId").DefaultIsNull(0),
        };

        public static IAsyncEnumerable<BillTo> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            System.Threading.CancellationToken Token = default)
        {
            // The column names must match those Parser reads. No ORDER BY is given, so row order
            // is left to the database.
            var sqlStatement = """
                SELECT Id, ContactId, BillingAttorneyId, ResponsibleAttorneyId FROM BillTo
                """;

            return
                LegacyParser.ListAsync(
                ConnectionString, ConnectionType,
                Parser,
                sqlStatement,
                Token);
        }
    }
}
