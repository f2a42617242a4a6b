/*
 * Reads contacts from the legacy database together with the name of each contact's primary point
 * of contact. ListAsync runs a joined query through LegacyParser.ListAsync with the private
 * Parser, which maps each row's columns by name onto a Contact record. The debugger display shows
 * Name followed by Code.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record Contact : LegacyRecord<long>
    {
        // ******************
        //      Attributes
        // ******************

        public required string Code { get; init; }

        public required string Name { get; init; }

        public required string ReferralSource { get; init; }

        public required string PrimaryPointOfContact_Name { get; init; }

        public required string PhoneNumber { get; init; }

        public required string FaxNumber { get; init; }

        public required DateTime Created_At_Local { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.Add(Code);

        private static Contact Parser(DataReaderParserContext Context) => new Contact
        {
            Id = Context.TryParseLong("Id"),
            Code = Context.TryParseString("ContactCode", true),

            Name = Context.TryParseString("LastFirst", true),

            ReferralSource = Context.TryParseString("RefSource", true),

            PrimaryPointOfContact_Name = Context.TryParseString("PrimaryPointOfContact_Name", true),

            PhoneNumber = Context.TryParseString("PhoneNumber", true),
            FaxNumber = Context.TryParseString("FaxNumber", true),

            Created_At_Local = Context.TryParseDateTime("TransDateEntered"),
        };
        public static IAsyncEnumerable<Contact> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            System.Threading.CancellationToken Token = default)
        {
            // The inner join on PointOfContact drops any contact that has no PointOfContact row,
            // and it repeats a contact once for each matching row. When PrimaryPointOfContactId is
            // NULL, COALESCE falls back to the highest Id in the whole PointOfContactTemplate
            // table, and that row still has to carry this contact's ContactId. For example, with
            // templates 3 and 9 where contact 5 owns only template 3, a NULL primary id gives 9.
            // Nothing matches, and the name column comes back NULL.
            var sqlStatement = /*sql*/ """
                SELECT Contact.Id, ContactCode, LastFirst, PhoneNumber, FaxNumber, RefCode, URLAddress, RefSource, TransDateEntered,
                    PrimaryPointOfContact.Id as PrimaryPointOfContactId, PrimaryPointOfContact.LastFirst as PrimaryPointOfContact_Name
                FROM Contact
                Join PointOfContact on Contact.Id = PointOfContact.ContactId
                LEFT Join PointOfContactTemplate as PrimaryPointOfContact on
                    (PrimaryPointOfContact.ContactId = Contact.Id
                    AND PrimaryPointOfContact.Id = COALESCE(PointOfContact.PrimaryPointOfContactId, (SELECT MAX(Id) from PointOfContactTemplate)))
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
