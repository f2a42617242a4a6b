using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy
{
    /// <summary>
    /// Source-system financial transaction line.
    /// </summary>
    internal record Transaction : LegacyBase
    {
        public required string? TransactionType { get; init; }

        public required string Transaction_Id { get; init; }

        public required string TransactionLine_Id { get; init; }

        public required string? Entity_Id { get; init; }

        public required string? Account_Id { get; init; }

        public required string? Currency_Id { get; init; }

        public required string? ReferenceCode { get; init; }

        public required string? Notes { get; init; }

        public required DateOnly? TransactionDate { get; init; }

        public required Decimal? Amount { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(TransactionType)
            .Data.Add(ReferenceCode);

        /// <summary>
        /// Parses a row into a <see cref="Transaction"/> record.
        /// </summary>
        private static Transaction Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseString(nameof(Id), required: true),
            TransactionType = Context.TryParseString(nameof(TransactionType), required: true),
            Transaction_Id = Context.TryParseString(nameof(Transaction_Id), required: true),
            TransactionLine_Id = Context.TryParseString(nameof(TransactionLine_Id), required: true),
            Entity_Id = Context.TryParseString(nameof(Entity_Id), required: true),
            Account_Id = Context.TryParseString(nameof(Account_Id), required: true),
            Currency_Id = Context.TryParseString(nameof(Currency_Id), required: true),
            TransactionDate = Context.TryParseDateOnly(nameof(TransactionDate)).OldIsNull(),
            ReferenceCode = Context.TryParseString(nameof(ReferenceCode), required: true),
            Notes = Context.TryParseString(nameof(Notes), required: true),
            Amount = Context.TryParseDecimal(nameof(Amount)),

            // The query selects no timecreated or timemodified column, so they are read only where the result has one.
            Created_At = Context.ColumnNames.Contains("timecreated") ? Context.Created_At() : null,
            Updated_At = Context.ColumnNames.Contains("timemodified") ? Context.Updated_At() : null,
        };

        /// <summary>
        /// Streams transaction rows from the source database.
        /// </summary>
        public static IAsyncEnumerable<Transaction> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // Id is aliased from TransactionLine_Id, so each record is keyed by its line, not its
            // transaction; several records share one Transaction_Id. Every alias must match a
            // property name exactly, because the parser looks columns up by nameof. No time stamp
            // column is selected, so the record's Created_At and Updated_At stay null. NOLOCK reads
            // can see uncommitted rows.
            const string _sql = """
                SELECT l.TransactionLine_Id               AS `Id`,
                       l.TransactionType                  AS `TransactionType`,
                       l.Transaction_Id                   AS `Transaction_Id`,
                       l.TransactionLine_Id               AS `TransactionLine_Id`,
                       l.Entity_Id                        AS `Entity_Id`,
                       l.Account_Id                       AS `Account_Id`,
                       l.Currency_Id                      AS `Currency_Id`,
                       l.TransactionDate                  AS `TransactionDate`,
                       l.ReferenceCode                    AS `ReferenceCode`,
                       l.Notes                            AS `Notes`,
                       l.Amount                           AS `Amount`
                  FROM Line                                AS l WITH(NOLOCK)
                ORDER BY l.TransactionLine_Id;;
                """;
            // Results stream in TransactionLine_Id order, so lines of one transaction are not
            // grouped together.
            return LegacyParser.ListAsync<Transaction>(ConnectionString, ConnectionType, Parser, _sql, Token);
        }
    }
}
