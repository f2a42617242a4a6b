/*
 * Loads bank accounts from the legacy Bank table as records keyed by a string. ListAsync sends the
 * query and the private Parser to LegacyParser.ListAsync. Parser reads each row by column name and
 * turns the AccountType text into a BankAccountType through BankAccountTypes.Parse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record BankAccount : LegacyRecord<string>
    {
        public required BankAccountType Type { get; init; }

        public required string Subject { get; init; }

        public required string ReferenceCode { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Subject);

        private static BankAccount Parser(DataReaderParserContext Context)
        {
            // BankUniqueId is read once and used as both the record's Id and its ReferenceCode, so
            // the two always hold the same string.
            var bankUniqueId = Context.TryParseString("BankUniqueId", true);
            return new BankAccount
            {
                Id = bankUniqueId,

                Type = BankAccountTypes.Parse(Context.TryParseString("AccountType", true)),

                ReferenceCode = bankUniqueId,

                Subject = Context.TryParseString("Bank", true),
            };
        }

        public static IAsyncEnumerable<BankAccount> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            System.Threading.CancellationToken Token = default)
        {
            // No ORDER BY is given, so rows come in whatever order the database returns.
            var sqlStatement = /*sql*/ """
                SELECT Id, BankUniqueId, AccountType, Bank FROM Bank
                """;

            return LegacyParser.ListAsync(
                ConnectionString, ConnectionType,
                Parser,
                sqlStatement,
                Token
                );
        }
    }
}
