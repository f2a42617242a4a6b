/*
 * Reads every row of the legacy FeeEarner table into FeeEarner records, each keyed by a long Id,
 * through LegacyParser.ListAsync and this file's private Parser. The debugger display extends the
 * base one with the earner's email and name, so records can be told apart in the debugger.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy
{
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    internal record FeeEarner(): LegacyRecord<long>
    {
        public required string ReferenceCode { get; init; }
        public required string Prefix { get; init; }
        public required string FirstName { get; init; }
        public required string LastName { get; init; }
        public required string PhoneNumber { get; init; }
        public required string Email { get; init; }
        public required string Fax { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Email is added to the Data section and FirstName and LastName to the Postfix
            // section, after whatever the base builder produced.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email).Postfix.Add(FirstName, LastName);
        }
        /// <summary>
        /// Every string column is read with TryParseString and Mandatory: true except
        /// ReferenceCode, which is read through Context.Code instead.
        /// </summary>
        private static FeeEarner Parser(DataReaderParserContext Context) => new FeeEarner()
        {
            Id = Context.TryParseLong(DataReaderKeys.FeeEarnerRecord),
            ReferenceCode = Context.Code(DataReaderKeys.Code),
            Prefix = Context.TryParseString(DataReaderKeys.FeeEarnerPrefix, Mandatory: true),
            FirstName = Context.TryParseString(DataReaderKeys.FeeEarnerFirstName, Mandatory: true),
            LastName = Context.TryParseString(DataReaderKeys.FeeEarnerLastName, Mandatory: true),
            PhoneNumber = Context.TryParseString(DataReaderKeys.FeeEarnerPhoneNumber, Mandatory: true),
            Email = Context.TryParseString(DataReaderKeys.FeeEarnerEmail, Mandatory: true),
            Fax = Context.TryParseString(DataReaderKeys.FeeEarnerFax, Mandatory: true)
        };
        /// <summary>
        /// This runs SELECT * over FeeEarner and returns the sequence LegacyParser.ListAsync
        /// yields, with one parsed record per row.
        /// </summary>
        public static IAsyncEnumerable<FeeEarner> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SQL = "SELECT * FROM FeeEarner;";
            return LegacyParser.ListAsync<FeeEarner>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
