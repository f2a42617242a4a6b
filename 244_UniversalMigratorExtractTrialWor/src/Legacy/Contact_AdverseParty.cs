/*
 * Reads adverse-party contact rows from a legacy database and maps each row into an immutable
 * record. ListAsync gets its SQL text from LegacyText and passes it to LegacyParser.ListAsync,
 * together with the connection details and the static Parser method, which maps one row to one
 * record. Parser fills every property from a named column using the context's TryParse helpers.
 * Because every property declared here is required and init-only, any code creating a record must
 * set all of them in an object initializer, as Parser does.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
    /// <summary>
    /// The long type argument to LegacyRecord is the type of Id, which Parser sets from the Id
    /// column; being a record, instances compare by value.
    /// </summary>
    internal record Contact_AdverseParty : LegacyRecord<long>
    {
        #region Public Properties

        public required long? MatterId { get; init; }

        public required long? ContactId_Contacts { get; init; }

        public required string? Type { get; init; }

        /// <summary>
        /// IsPlaintiff and IsDefendant are separate non-nullable flags, each parsed from its own
        /// column, and nothing here links their values.
        /// </summary>
        public required bool IsPlaintiff { get; init; }

        public required bool IsDefendant { get; init; }

        public required string? Work_Company { get; init; }

        public required string? Work_Title { get; init; }

        public required string? FirstName { get; init; }

        public required string? MiddleName { get; init; }

        public required string? LastName { get; init; }

        public required string? Address_Lines { get; init; }

        public required string? Address_City { get; init; }

        public required string? Address_Region { get; init; }

        public required string? Address_PostalCode { get; init; }

        public required string? Address_Country { get; init; }

        public required string? Phone_Work { get; init; }

        public required string? Phone_Work_Extension { get; init; }

        public required string? Phone_Fax { get; init; }

        public required string? Email_Primary { get; init; }

        public required string? Notes { get; init; }

        public required string? Custom_SSN { get; init; }

        public required string? Custom_DriversLicenseNumber { get; init; }

        /// <summary>
        /// Custom_DOB and Custom_DOD are nullable, and Parser passes each parsed value through
        /// OldIsNull with a default argument before storing it.
        /// </summary>
        public required DateTime? Custom_DOB { get; init; }

        public required DateTime? Custom_DOD { get; init; }

        #endregion
        #region Public Methods

        /// <summary>
        /// The override only delegates, so the debugger display of this record is whatever the base
        /// record produces.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Column names all come from LegacyText, so renaming a column there changes what this
        /// parser reads. Id is stored straight from TryParseLong, while MatterId and
        /// ContactId_Contacts are first passed through ZeroIsNull. Every string column is read with
        /// the same true flag. Initializer order does not have to match the property declaration
        /// order: the dates are read before Custom_SSN here.
        /// </summary>
        private static Contact_AdverseParty Parser(DataReaderParserContext Context)
        {
            return new Contact_AdverseParty
            {
                Id = Context.TryParseLong(LegacyText.Id()),
                MatterId = Context.TryParseLong(LegacyText.MatterId()).ZeroIsNull(),
                ContactId_Contacts = Context.TryParseLong(LegacyText.ContactId_Contacts()).ZeroIsNull(),
                Type = Context.TryParseString(LegacyText.Type(), true),
                IsPlaintiff = Context.TryParseBool(LegacyText.IsPlaintiff()),
                IsDefendant = Context.TryParseBool(LegacyText.IsDefendant()),
                Work_Company = Context.TryParseString(LegacyText.Work_Company(), true),
                Work_Title = Context.TryParseString(LegacyText.Work_Title(), true),
                FirstName = Context.TryParseString(LegacyText.FirstName(), true),
                MiddleName = Context.TryParseString(LegacyText.MiddleName(), true),
                LastName = Context.TryParseString(LegacyText.LastName(), true),
                Address_Lines = Context.TryParseString(LegacyText.Address_Lines(), true),
                Address_City = Context.TryParseString(LegacyText.Address_City(), true),
                Address_Region = Context.TryParseString(LegacyText.Address_Region(), true),
                Address_PostalCode = Context.TryParseString(LegacyText.Address_PostalCode(), true),
                Address_Country = Context.TryParseString(LegacyText.Address_Country(), true),
                Phone_Work = Context.TryParseString(LegacyText.Phone_Work(), true),
                Phone_Work_Extension = Context.TryParseString(LegacyText.Phone_Work_Extension(), true),
                Phone_Fax = Context.TryParseString(LegacyText.Phone_Fax(), true),
                Email_Primary = Context.TryParseString(LegacyText.Email_Primary(), true),
                Notes = Context.TryParseString(LegacyText.Notes(), true),
                Custom_DOB = Context.TryParseDateTime(LegacyText.Custom_DOB()).OldIsNull(default),
                Custom_DOD = Context.TryParseDateTime(LegacyText.Custom_DOD()).OldIsNull(default),
                Custom_SSN = Context.TryParseString(LegacyText.Custom_SSN(), true),
                Custom_DriversLicenseNumber = Context.TryParseString(LegacyText.Custom_DriversLicenseNumber(), true)
            };
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Returns LegacyParser's stream directly, with Parser as the per-row mapper. Token is
        /// forwarded so the caller can cancel the read.
        /// </summary>
        public static IAsyncEnumerable<Contact_AdverseParty> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var STRSql = LegacyText.Contact_AdverseParty_Sql();
            return LegacyParser.ListAsync<Contact_AdverseParty>(ConnectionString, ConnectionType, Parser, STRSql, Token);
        }

        #endregion

        #region Constructors
        /// <summary>
        /// The empty constructor does not lift the required-member rule, so callers must still set
        /// every required property.
        /// </summary>
        public Contact_AdverseParty()
        {
        }
        #endregion
    }
}
