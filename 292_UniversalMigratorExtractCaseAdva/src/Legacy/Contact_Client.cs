/*
 * Describes one client contact row from a legacy database and reads such rows into memory.
 * ListAsync hands a stored query, the connection details and the private Parser to
 * LegacyParser.ListAsync, and Parser builds one record per row it is given. The resulting sequence
 * is passed through WhereIdIsValid before callers see it.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
    /// <summary>
    /// The key type is long. Every property declared here is required, so any object initializer
    /// creating this record must set all of them or it will not compile.
    /// </summary>
    internal record Contact_Client : LegacyRecord<long>
    {
        public required ContactType Type { get; init; }
        public required string FullName { get; init; }
        public required string Prefix { get; init; }
        public required string FirstName { get; init; }
        public required string MiddleName { get; init; }
        public required string LastName { get; init; }
        public required string Suffix { get; init; }
        public required string Address_Line1 { get; init; }
        public required string Address_Line2 { get; init; }
        public required string Address_City { get; init; }
        public required string Address_Region { get; init; }
        public required string Address_PostalCode { get; init; }
        public required string Phone1 { get; init; }
        public required string Phone1_Type { get; init; }
        public required string Phone1_Ext { get; init; }
        public required string Phone2 { get; init; }
        public required string Phone2_Type { get; init; }
        public required string Phone2_Ext { get; init; }
        public required string Phone3 { get; init; }
        public required string Phone3_Type { get; init; }
        public required string Phone3_Ext { get; init; }
        public required string Email { get; init; }
        public required string Custom_Marital { get; init; }
        public required string Custom_Gender { get; init; }
        public required string Custom_Dependents { get; init; }
        public required string Custom_SSN { get; init; }
        /// <summary>
        /// This date of birth is nullable so a row can carry no value, while Updated_At below is a
        /// plain DateTime and always holds a value.
        /// </summary>
        public required DateTime? Custom_DOB { get; init; }
        public required DateTime Updated_At { get; init; }

        /// <summary>
        /// Adds FullName to whatever the base builder already shows, so a client appears in the
        /// debugger by its name beside the base display data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
        }

        /// <summary>
        /// Several column names differ from the property they fill: ContactName feeds FullName,
        /// Address_State feeds Address_Region and Address_Zip feeds Address_PostalCode. The name
        /// parts also come from the Address_* columns. Type is not read from the row; it is always
        /// set to ContactType.Client. Adding a property means adding both a required declaration
        /// and a line in this initializer.
        /// </summary>
        private static Contact_Client Parser(DataReaderParserContext Context)
        {
            return new Contact_Client()
            {
                Id = Context.TryParseLong(Names.Id),
                Type = ContactType.Client,
                FullName = Context.TryParseString(Names.ContactName, true),
                Prefix = Context.TryParseString(Names.Address_Prefix, true),
                FirstName = Context.TryParseString(Names.Address_FirstName, true),
                MiddleName = Context.TryParseString(Names.Address_MiddleName, true),
                LastName = Context.TryParseString(Names.Address_LastName, true),
                Suffix = Context.TryParseString(Names.Address_Suffix, true),
                Address_Line1 = Context.TryParseString(Names.Address_Line1, true),
                Address_Line2 = Context.TryParseString(Names.Address_Line2, true),
                Address_City = Context.TryParseString(Names.Address_City, true),
                Address_Region = Context.TryParseString(Names.Address_State, true),
                Address_PostalCode = Context.TryParseString(Names.Address_Zip, true),
                Email = Context.TryParseString(Names.Address_Email, true),
                Phone1 = Context.TryParseString(Names.Phone1, true),
                Phone1_Ext = Context.TryParseString(Names.Phone1_Ext, true),
                Phone1_Type = Context.TryParseString(Names.Phone1_Type, true),
                Phone2 = Context.TryParseString(Names.Phone2, true),
                Phone2_Ext = Context.TryParseString(Names.Phone2_Ext, true),
                Phone2_Type = Context.TryParseString(Names.Phone2_Type, true),
                Phone3 = Context.TryParseString(Names.Phone3, true),
                Phone3_Ext = Context.TryParseString(Names.Phone3_Ext, true),
                Phone3_Type = Context.TryParseString(Names.Phone3_Type, true),
                Custom_Dependents = Context.TryParseString(Names.Custom_Dependents, true),
                Custom_Gender = Context.TryParseString(Names.Custom_Gender, true),
                Custom_Marital = Context.TryParseString(Names.Custom_Marital, true),
                Custom_DOB = Context.TryParseDateTime(Names.Custom_DOB).OldIsNull(default(DateTime?)),
                Custom_SSN = Context.TryParseString(Names.Custom_SSN, true),
                Updated_At = Context.TryParseDateTime(Names.Updated_At),
            };
        }

        /// <summary>
        /// The caller's token is passed straight to LegacyParser.ListAsync. Rows are filtered by
        /// WhereIdIsValid, so the returned sequence can hold fewer records than the query yields.
        /// </summary>
        public static IAsyncEnumerable<Contact_Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Sql = Queries.Select_Contact_Client;

            return LegacyParser.ListAsync<Contact_Client>(ConnectionString, ConnectionType, Parser, Sql, Token).WhereIdIsValid();
        }
    }
}
