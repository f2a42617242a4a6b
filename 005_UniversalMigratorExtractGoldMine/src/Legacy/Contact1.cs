/*
 * Reads contact rows from a legacy database and yields them as immutable records keyed by a string
 * id. ListAsync passes the connection settings, the query text and the private Parser to
 * LegacyParser.ListAsync, which calls Parser with a DataReaderParserContext for each row it reads.
 * Parser fills every text column through TryParseString with true as the second argument, and
 * sends the creator, last user and both timestamps through their own context helpers. Each
 * timestamp is built from two columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
#nullable enable
namespace UniversalMigrator.Extract.GoldMine.Legacy
{
    /// <summary>
    /// The string type argument of the base record sets the type of the inherited Id, which Parser
    /// fills through Context.ContactId.
    /// </summary>
    internal record Contact1 : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
    {
        /// <summary>
        /// Every property is required, so any initializer, like the one in Parser, must set all of
        /// them or it will not compile.
        /// </summary>
        public required string Company { get; init; }
        public required string Contact { get; init; }
        public required string LastName { get; init; }
        public required string Department { get; init; }
        public required string Title { get; init; }
        public required string Phone1 { get; init; }
        public required string Phone2 { get; init; }
        public required string Phone3 { get; init; }
        public required string Fax1 { get; init; }
        public required string Phone1_Type { get; init; }
        public required string Phone2_Type { get; init; }
        public required string Phone3_Type { get; init; }
        public required string Fax1_Type { get; init; }
        public required string Address_Street1 { get; init; }
        public required string Address_Street2 { get; init; }
        public required string Address_Street3 { get; init; }
        public required string Address_City { get; init; }
        public required string Address_Region { get; init; }
        public required string Address_PostalCode { get; init; }
        public required string Address_Country { get; init; }
        public required string Contact_Source { get; init; }
        public required string Contact_Type { get; init; }
        public required string Contact_Stage { get; init; }
        public required string Notes { get; init; }
        /// <summary>
        /// Both timestamps are non-nullable DateTime values, so the CreatedOn and LastDate helpers
        /// must return a value for every row.
        /// </summary>
        public required DateTime Created_At { get; init; }
        public required DateTime Updated_At { get; init; }
        public required string Created_By { get; init; }
        public required string Updated_By { get; init; }
        /// <summary>
        /// Extends the base debugger text with the Contact value as its data part, so the debugger
        /// shows the contact beside the id.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Contact);
        }
        /// <summary>
        /// Maps one reader row to a record. It is private and reached only through the delegate
        /// that ListAsync hands to LegacyParser.
        /// </summary>
        private static Contact1 Parser(DataReaderParserContext Context)
        {
            return new Contact1()
            {
                Id = Context.ContactId(a.ak.mi()),
                Company = Context.TryParseString(a.ak.mo(), true),
                Contact = Context.TryParseString(a.ak.nk(), true),
                LastName = Context.TryParseString(a.ak.nl(), true),
                Department = Context.TryParseString(a.ak.nm(), true),
                Title = Context.TryParseString(a.ak.nn(), true),
                Phone1 = Context.TryParseString(a.ak.no(), true),
                Phone2 = Context.TryParseString(a.ak.np(), true),
                Phone3 = Context.TryParseString(a.ak.nq(), true),
                Fax1 = Context.TryParseString(a.ak.nr(), true),
                Phone1_Type = Context.TryParseString(a.ak.ns(), true),
                Phone2_Type = Context.TryParseString(a.ak.nt(), true),
                Phone3_Type = Context.TryParseString(a.ak.nu(), true),
                Fax1_Type = Context.TryParseString(a.ak.nv(), true),
                Address_Street1 = Context.TryParseString(a.ak.nw(), true),
                Address_Street2 = Context.TryParseString(a.ak.nx(), true),
                Address_Street3 = Context.TryParseString(a.ak.ny(), true),
                Address_City = Context.TryParseString(a.ak.nz(), true),
                Address_Region = Context.TryParseString(a.ak.oa(), true),
                Address_PostalCode = Context.TryParseString(a.ak.ob(), true),
                Address_Country = Context.TryParseString(a.ak.oc(), true),
                Contact_Source = Context.TryParseString(a.ak.od(), true),
                Contact_Type = Context.TryParseString(a.ak.oe(), true),
                Contact_Stage = Context.TryParseString(a.ak.of(), true),
                Notes = Context.TryParseString(a.ak.og(), true),
                Created_By = Context.CreateBy(a.ak.oh()),
                Created_At = Context.CreatedOn(a.ak.mq(), a.ak.mr()),
                Updated_By = Context.LastUser(a.ak.mu()),
                Updated_At = Context.LastDate(a.ak.ms(), a.ak.mt()),
            };
        }
        /// <summary>
        /// The token defaults to none. The connection string and type are passed through unchanged
        /// to LegacyParser along with the fixed query.
        /// </summary>
        public static IAsyncEnumerable<Contact1> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
        {
            var query = a.ak.oi();
            return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Contact1>(ConnectionString, ConnectionType, Parser, query, Token);
        }
    }
}
