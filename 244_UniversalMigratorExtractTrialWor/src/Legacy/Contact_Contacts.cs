/*
 * Defines a contact record read from a legacy table and streams those records asynchronously.
 * ListAsync gets the query text from schema and passes it, with the private Parser, to
 * LegacyParser.ListAsync, which uses Parser to turn rows into records through a
 * DataReaderParserContext. Parser maps each source column to one property, passing the client and
 * matter ids through ZeroIsNull and the death date through OldIsNull.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
    /// <summary>
    /// Keyed by a long Id, which Parser fills from schema.Id alongside the properties declared
    /// here.
    /// </summary>
    record Contact_Contacts: LegacyRecord<long>
    {
        /// <summary>
        /// Nullable because Parser passes the source value through ZeroIsNull rather than storing
        /// it directly.
        /// </summary>
        public required long? ClientId { get; init; }
        public required long? MatterId { get; init; }

        /// <summary>
        /// Filled from PR_REL_TYPE; the work fields come from the WC_ columns.
        /// </summary>
        public required string Type { get; init; }
        public required string Work_Company { get; init; }
        public required string Work_Title { get; init; }

        public required string Prefix { get; init; }
        public required string FirstName { get; init; }
        public required string MiddleName { get; init; }
        public required string LastName { get; init; }
        public required string Suffix { get; init; }

        /// <summary>
        /// The address fields all come from the PR_HO_ columns, and the region from
        /// PR_HO_GLOB_STATE_PROV.
        /// </summary>
        public required string Address_Lines { get; init; }
        public required string Address_City { get; init; }
        public required string Address_Region { get; init; }
        public required string Address_PostalCode { get; init; }
        public required string Phone_Work { get; init; }
        /// <summary>
        /// Filled from the PR_WK_PH2 column.
        /// </summary>
        public required string Phone_Work_Extension { get; init; }
        public required string Phone_Car { get; init; }
        /// <summary>
        /// Filled from the PR_BE_PH column.
        /// </summary>
        public required string Phone_Pager { get; init; }
        public required string Phone_Fax { get; init; }
        public required string Phone_Home { get; init; }
        public required string Phone_TollFree { get; init; }
        public required string Phone_TollFree_Extension { get; init; }
        public required string Email_Primary { get; init; }
        public required string Email_Other { get; init; }
        public required string Website_Primary { get; init; }
        public required string Notes { get; init; }
        public required string Custom_SSN { get; init; }
        /// <summary>
        /// Nullable because Parser passes the parsed date through OldIsNull(default).
        /// </summary>
        public required DateTime? Custom_DOD { get; init; }

        /// <summary>
        /// Adds nothing of its own, so debugger output is the same as the base record's.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        /// <summary>
        /// Hides the base Parser with a method of the same shape, so LegacyParser.ListAsync builds
        /// Contact_Contacts instances.
        /// </summary>
        private static new Contact_Contacts Parser(DataReaderParserContext Context)
        {
            // Assignments follow column groups, not declaration order; every required property
            // must be set here or the initializer does not compile.
            return new()
            {
                Id = Context.TryParseLong(schema.Id),
                ClientId = Context.TryParseLong(schema.ClientId).ZeroIsNull(),
                MatterId = Context.TryParseLong(schema.MatterId).ZeroIsNull(),
                Type = Context.TryParseString(schema.PR_REL_TYPE),
                Work_Company = Context.TryParseString(schema.WC_CO),
                Work_Title = Context.TryParseString(schema.WC_TITLE),

                Prefix = Context.TryParseString(schema.PR_PREFIX),
                FirstName = Context.TryParseString(schema.PR_FRST),
                MiddleName = Context.TryParseString(schema.PR_MIDDLE),
                LastName = Context.TryParseString(schema.PR_LAST),
                Suffix = Context.TryParseString(schema.PR_SUFFIX),

                Address_Lines = Context.TryParseString(schema.PR_HO_ADD_LN),
                Address_City = Context.TryParseString(schema.PR_HO_CITY),
                Address_Region = Context.TryParseString(schema.PR_HO_GLOB_STATE_PROV),
                Address_PostalCode = Context.TryParseString(schema.PR_HO_ZIP),
                Phone_Work = Context.TryParseString(schema.PR_WK_PH),
                Phone_Work_Extension = Context.TryParseString(schema.PR_WK_PH2),
                Phone_Car = Context.TryParseString(schema.PR_CAR_PH),
                Phone_Home = Context.TryParseString(schema.PR_HO_PH),
                Phone_Fax = Context.TryParseString(schema.PR_FAX),
                Phone_Pager = Context.TryParseString(schema.PR_BE_PH),
                Phone_TollFree = Context.TryParseString(schema.PR_TOLL_FREE_PHONE),
                Phone_TollFree_Extension = Context.TryParseString(schema.PR_TOLL_FREE_PHONE_EXTENSION),
                Website_Primary = Context.TryParseString(schema.PR_WEB_SITE),
                Email_Primary = Context.TryParseString(schema.PR_EMAIL),
                Email_Other = Context.TryParseString(schema.PR_EMAIL2),
                Notes = Context.TryParseString(schema.PR_NOTE),
                Custom_SSN = Context.TryParseString(schema.PR_SSN),
                Custom_DOD = Context.TryParseDateTime(schema.PR_DATE_OF_DEATH).OldIsNull(default),
            };
        }

        /// <summary>
        /// Hides the base ListAsync and returns the sequence from LegacyParser, forwarding the
        /// cancellation token unchanged.
        /// </summary>
        public static new IAsyncEnumerable<Contact_Contacts> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The command text comes from schema.ListTable(), so this table's schema sets which
            // rows are listed.
            var cmdText = schema.ListTable();
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, cmdText, Token);
        }
    }
}
