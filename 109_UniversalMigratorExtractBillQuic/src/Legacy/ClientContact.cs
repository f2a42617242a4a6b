/*
 * Defines a contact record made entirely of string fields that are filled from a data reader
 * context. ListAsync takes the SQL text from __ListStatement and hands it to
 * LegacyParser.ListAsync, together with the private Parser delegate, the connection settings and
 * the cancellation token, and returns the resulting async stream of ClientContact values. Id and
 * Updated_At are not declared here; they come from LegacyBase.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy
{
    /// <summary>
    /// Every declared property is required, so the compiler rejects any object initializer that
    /// leaves one out, Parser's included. A new property must therefore also be added to Parser.
    /// </summary>
    internal record ClientContact : LegacyBase
    {
        public required string ClientId { get; init; }
        public required string FirstName { get; init; }
        public required string LastName { get; init; }
        public required string MiddleName { get; init; }
        public required string Salutation { get; init; }
        public required string Title { get; init; }
        public required string Department { get; init; }
        public required string Company { get; init; }
        public required string Phone_Work { get; init; }
        public required string Phone_WorkExtension { get; init; }
        public required string Phone_Home { get; init; }
        public required string Phone_Mobile { get; init; }
        public required string Phone_Pager { get; init; }
        public required string Phone_Fax_Work { get; init; }
        public required string Phone_Fax_Home { get; init; }
        public required string Email { get; init; }
        public required string Street1 { get; init; }
        public required string Street2 { get; init; }
        public required string City { get; init; }
        public required string Region { get; init; }
        public required string PostalCode { get; init; }
        public required string Country { get; init; }
        public required string Memo { get; init; }
        public required string Custom_Contact_Other1 { get; init; }
        public required string Custom_Contact_Other2 { get; init; }
        public required string Custom_Contact_Other3 { get; init; }

        /// <summary>
        /// Extends the base debugger display with the name parts in first, middle, last order. That
        /// order differs from the order in which the properties are declared.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([FirstName, MiddleName, LastName])
            ;
        /// <summary>
        /// Builds one ClientContact from the context by reading each property under its own name
        /// through nameof, so renaming a property also changes the name that is looked up.
        /// Updated_At is the exception: it comes from Context.Updated_At with the fixed
        /// "__Committed" argument rather than from its property name.
        /// </summary>
        private static ClientContact Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseString(nameof(Id), true),
            ClientId = Context.TryParseString(nameof(ClientId), true),
            FirstName = Context.TryParseString(nameof(FirstName), true),
            LastName = Context.TryParseString(nameof(LastName), true),
            MiddleName = Context.TryParseString(nameof(MiddleName), true),
            Salutation = Context.TryParseString(nameof(Salutation), true),
            Title = Context.TryParseString(nameof(Title), true),
            Department = Context.TryParseString(nameof(Department), true),
            Company = Context.TryParseString(nameof(Company), true),
            Phone_Work = Context.TryParseString(nameof(Phone_Work), true),
            Phone_WorkExtension = Context.TryParseString(nameof(Phone_WorkExtension), true),
            Phone_Home = Context.TryParseString(nameof(Phone_Home), true),
            Phone_Mobile = Context.TryParseString(nameof(Phone_Mobile), true),
            Phone_Pager = Context.TryParseString(nameof(Phone_Pager), true),
            Phone_Fax_Work = Context.TryParseString(nameof(Phone_Fax_Work), true),
            Phone_Fax_Home = Context.TryParseString(nameof(Phone_Fax_Home), true),
            Email = Context.TryParseString(nameof(Email), true),
            Street1 = Context.TryParseString(nameof(Street1), true),
            Street2 = Context.TryParseString(nameof(Street2), true),
            City = Context.TryParseString(nameof(City), true),
            Region = Context.TryParseString(nameof(Region), true),
            PostalCode = Context.TryParseString(nameof(PostalCode), true),
            Country = Context.TryParseString(nameof(Country), true),
            Memo = Context.TryParseString(nameof(Memo), true),
            Custom_Contact_Other1 = Context.TryParseString(nameof(Custom_Contact_Other1), true),
            Custom_Contact_Other2 = Context.TryParseString(nameof(Custom_Contact_Other2), true),
            Custom_Contact_Other3 = Context.TryParseString(nameof(Custom_Contact_Other3), true),
            Updated_At = Context.Updated_At("__Committed"),
        };

        public static IAsyncEnumerable<ClientContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The statement text is used unchanged, with no filtering or parameters added here.
            var s = __ListStatement.SqlText;
            // The stream from LegacyParser is returned as-is rather than awaited or buffered, and
            // Token is forwarded unchanged.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, s, Token);
        }
    }
}
