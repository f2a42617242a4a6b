/*
 * Reads every row of the legacy Company table and turns each one into an immutable company contact
 * record. ListAsync runs the query and hands each row to the private Parser, which maps named
 * columns onto the record's properties. Results stream back asynchronously in ascending Id order,
 * and only rows that pass WhereIdIsValid are yielded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
    internal record Contact_Company : LegacyRecord<long>
    {
        public required ContactType Type { get; init; }
        public required string FullName { get; init; }
        public required string Address_Line1 { get; init; }
        public required string Address_Line2 { get; init; }
        public required string Address_City { get; init; }
        public required string Address_Region { get; init; }
        public required string Address_PostalCode { get; init; }
        public required string Phone_Primary { get; init; }
        public required string Phone_Fax { get; init; }
        public required string Phone_Other { get; init; }
        public required string Website { get; init; }
        /// <summary>
        /// PhoneExt1 and PhoneExt2 come from their own columns and are stored separately from the
        /// per-phone extensions below, so changing one set never affects the other.
        /// </summary>
        public required string PhoneExt1 { get; init; }
        public required string PhoneExt2 { get; init; }
        public required string Phone_Primary_Ext { get; init; }
        public required string Phone_Fax_Ext { get; init; }
        public required string Phone_Other_Ext { get; init; }
        /// <summary>
        /// Always holds exactly five entries, keyed 1 to 5 after CustomField1 to CustomField5, so a
        /// caller can look up custom field 3 with key 3.
        /// </summary>
        public required ImmutableDictionary<long, string> CustomValues { get; init; }
        public required DateTime Updated_At { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the company name to the display data the base record builds, so debugger views
            // show it next to the base fields.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
        }

        private static Contact_Company Parser(DataReaderParserContext Context)
        {
            // Column names here differ from property names: LongName15 fills FullName, Phone2
            // fills Phone_Fax, Phone3 fills Phone_Other, and the numeric CmpType is converted
            // through ContactTypes.Parse.
            return new Contact_Company
            {
                Id = Context.TryParseLong("Id"),
                Type = ContactTypes.Parse(Context.TryParseLong("CmpType")),
                FullName = Context.TryParseString("LongName15"),
                Address_Line1 = Context.TryParseString("Address1"),
                Address_Line2 = Context.TryParseString("Address2"),
                Address_City = Context.TryParseString("City"),
                Address_Region = Context.TryParseString("State"),
                Address_PostalCode = Context.TryParseString("Zip"),
                Phone_Primary = Context.TryParseString("Phone1"),
                Phone_Fax = Context.TryParseString("Phone2"),
                Phone_Other = Context.TryParseString("Phone3"),
                Website = Context.TryParseString("WebSite"),
                Phone_Primary_Ext = Context.TryParseString("Phone1Ext"),
                Phone_Fax_Ext = Context.TryParseString("Phone2Ext"),
                Phone_Other_Ext = Context.TryParseString("Phone3Ext"),
                PhoneExt1 = Context.TryParseString("PhoneExt1"),
                PhoneExt2 = Context.TryParseString("PhoneExt2"),
                CustomValues = new (long, string)[] {
                    new(1, Context.TryParseString("CustomField1")),
                    new(2, Context.TryParseString("CustomField2")),
                    new(3, Context.TryParseString("CustomField3")),
                    new(4, Context.TryParseString("CustomField4")),
                    new(5, Context.TryParseString("CustomField5")),
                }.ToImmutableDictionary(x => x.Item1, x => x.Item2),
                Updated_At = Context.TryParseDateTime("TimeStamp"),
            };
        }

        /// <summary>
        /// Rows are sorted by Id in the SQL itself, and the token is passed through so a caller can
        /// stop a long read partway.
        /// </summary>
        public static IAsyncEnumerable<Contact_Company> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            return LegacyParser
                .ListAsync(ConnectionString, ConnectionType, Parser, "SELECT * FROM Company order by Id", Token)
                .WhereIdIsValid();
        }
    }
}
