/*
 * Maps rows of the P_Consultants table into immutable Contact records. ListAsync builds a sorted
 * query and passes it, together with the private Parser, to LegacyParser.ListAsync, which uses
 * Parser to turn rows into contacts. Parser reads each column by name and builds the home and work
 * addresses before the Contact that holds them. Beyond their data, both records only supply text
 * for the debugger display.
 */
using System;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    /// <summary>
    /// One postal address of a contact; each Contact holds two, and Parser fills both from the same
    /// row.
    /// </summary>
    internal record ContactAddress : LegacyRecord
    {
        /// <summary>
        /// Both addresses derive this flag from one shared column, so at most one of a contact's
        /// two addresses is marked primary.
        /// </summary>
        public required bool IsPrimary { get; init; }
        public required string Street1 { get; init; }
        public required string City { get; init; }
        public required string Region { get; init; }
        public required string PostalCode { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street1).Status.IsDefault(IsPrimary);
    }

    /// <summary>
    /// Keyed by a string Id read from the P_V_Internal_Key column.
    /// </summary>
    internal record Contact : LegacyRecord<string>
    {
        /// <summary>
        /// Holds the consultant types parsed from a single comma-separated column.
        /// </summary>
        public required ImmutableArray<string> Type { get; init; }
        public required string Name_First { get; init; }
        public required string Name_Middle { get; init; }
        public required string Name_Last { get; init; }
        public required string CompanyId { get; init; }
        /// <summary>
        /// Filled from the *_Other address columns, since the table has no address columns named
        /// for work.
        /// </summary>
        public required ContactAddress Address_Work { get; init; }
        public required ContactAddress Address_Home { get; init; }
        public required string Phone_Home { get; init; }
        public required string Phone_Pager { get; init; }
        public required string Phone_Work { get; init; }
        public required string Phone_Fax { get; init; }
        public required string Phone_Cell { get; init; }
        public required string Phone_Other1 { get; init; }
        public required string Phone_Other2 { get; init; }
        public required string Title { get; init; }
        public required DateOnly? DateOfBirth { get; init; }
        public required string Custom1 { get; init; }
        public required string Custom2 { get; init; }
        public required string Custom3 { get; init; }
        public required string Custom4 { get; init; }
        public required string Document_Path { get; init; }
        public required string Email { get; init; }
        public required string URL { get; init; }
        public required string Notes { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add([Name_First, Name_Middle, Name_Last]).Postfix.Add(Email);

        /// <summary>
        /// Builds one Contact from the row Context currently points at; every column name is a
        /// fixed string that must match P_Consultants exactly.
        /// </summary>
        private static Contact Parser(DataReaderParserContext Context)
        {
            // P_V_Addr_Primary selects the primary address: 1 marks home, 2 marks work, and any
            // other value leaves both flags false.
            var addressHome = new ContactAddress
                              {
                                      IsPrimary = Context.TryParseLong("P_V_Addr_Primary") == 1
                                    , Street1 = Context.TryParseString("P_V_Addr_Line1_Home")
                                    , City = Context.TryParseString("P_V_Addr_City_Home")
                                    , Region = Context.TryParseString("P_V_Addr_State_Home")
                                    , PostalCode = Context.TryParseString("P_V_Addr_Zip_Home")
                              };
            // Reads the same P_V_Addr_Primary column as the home address; a value of 2, for
            // example, gives home IsPrimary false and work IsPrimary true.
            var addressWork = new ContactAddress
                              {
                                      IsPrimary = Context.TryParseLong("P_V_Addr_Primary") == 2
                                    , Street1 = Context.TryParseString("P_V_Addr_Line1_Other")
                                    , City = Context.TryParseString("P_V_Addr_City_Other")
                                    , Region = Context.TryParseString("P_V_Addr_State_Other")
                                    , PostalCode = Context.TryParseString("P_V_Addr_Zip_Other")
                              };
            // Type splits P_V_Consultant_Type on commas, trims each part and drops blank ones, so
            // "Sales, ,Support " becomes ["Sales", "Support"]. Phone_Work is read from the
            // direct-line column, and DateOfBirth is nullable rather than a plain date.
            return new Contact
                   {
                           Id = Context.TryParseString("P_V_Internal_Key")
                         , Type = [..Context.TryParseString("P_V_Consultant_Type").SplitComma(StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).WhereIsNotBlank()]
                         , Title = Context.TryParseString("P_V_Prefix")
                         , Name_First = Context.TryParseString("P_V_Firstname")
                         , Name_Middle = Context.TryParseString("P_V_Middlename")
                         , Name_Last = Context.TryParseString("P_V_Lastname")
                         , CompanyId = Context.TryParseString("P_V_Corporate_Key")
                         , Address_Home = addressHome
                         , Address_Work = addressWork
                         , Phone_Home = Context.TryParseString("P_V_Phone_Home")
                         , Phone_Pager = Context.TryParseString("P_V_Phone_Pager")
                         , Phone_Work = Context.TryParseString("P_V_Phone_Direct")
                         , Phone_Fax = Context.TryParseString("P_V_Phone_Fax")
                         , Phone_Cell = Context.TryParseString("P_V_Phone_Cell")
                         , Phone_Other1 = Context.TryParseString("P_V_Phone_Other")
                         , Phone_Other2 = Context.TryParseString("P_V_Phone_Other2")
                         , DateOfBirth = Context.TryParseDateOnly("P_N_DOB").OldIsNull()
                         , Custom1 = Context.TryParseString("P_V_Custom1")
                         , Custom2 = Context.TryParseString("P_V_Custom2")
                         , Custom3 = Context.TryParseString("P_V_Custom3")
                         , Custom4 = Context.TryParseString("P_V_Custom4")
                         , Document_Path = Context.TryParseString("P_V_Document_Path")
                         , Email = Context.TryParseString("P_V_Consultant_Email")
                         , URL = Context.TryParseString("P_V_Url")
                         , Notes = Context.TryParseString("P_V_Notes")
                   };
        }

        /// <summary>
        /// The connection settings and Token are passed unchanged to LegacyParser.ListAsync, which
        /// performs the actual reading.
        /// </summary>
        public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString,
                                                          DatabaseConnectionType ConnectionType,
                                                          CancellationToken Token = default)
        {
            // Selecting every column is enough because Parser looks columns up by name; the order
            // clause sorts by last name and then first name, so Smith, Ann comes before Smith,
            // Bob.
            var query = $"select * from P_Consultants order by P_V_Lastname,P_V_Firstname";
            // Parser is passed as a delegate so LegacyParser.ListAsync can turn each returned row
            // into a Contact.
            return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, query, Token);
        }
    }
}
