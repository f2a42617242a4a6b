/*
 * Defines three record types for the legacy extract. Each type has a private static Parser that
 * maps one data-reader row to a record, and a public static ListAsync that builds SQL by splicing
 * the Schema text between constant fragments from Sqls. ListAsync then passes that query and the
 * parser to LegacyParser.ListAsync, which returns the records as an async sequence. Invoice and
 * MatterStage derive from LegacyRecord<string>; Matter derives from ExtendableRecord and also
 * carries codes and custom-field values. MatterStage is derived from the matter status column and
 * deduplicated.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Invoice row with its contact and matter links, amounts and local timestamps, all set once by
    /// Parser.
    /// </summary>
    internal record Invoice : LegacyRecord<string>
    {
        public required string ContactId { get; init; }
        public required string MatterId { get; init; }
        public required string Type { get; init; }
        public required DateTime? TransactionDate { get; init; }
        public required long TransactionNumber { get; init; }
        /// <summary>
        /// Balance is filled from the column named by Fields.RelatedUpdatedAt and Paid from
        /// Fields.RelatedCreatedAt, so read Parser rather than the Fields names to learn which
        /// column feeds each amount.
        /// </summary>
        public required decimal Balance { get; init; }
        public required decimal Paid { get; init; }
        public required string Memo { get; init; }
        public required DateTime? PostDate_Local { get; init; }
        public required DateTime? BilledDate_Local { get; init; }
        public required string Created_By_User_UserName { get; init; }
        public required DateTime? Created_At_Local { get; init; }
        public required DateTime? Updated_At_Local { get; init; }

        /// <summary>
        /// Computed on every access rather than stored; for example Balance 150.00 and Paid 350.00
        /// give a Total of 500.00.
        /// </summary>
        public decimal Total =>
            Balance + Paid;
        /// <summary>
        /// Appends Balance to whatever the base builder already shows for the record.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Balance);
        /// <summary>
        /// Type comes from the Entry column, which is the same column Matter uses for Status. The
        /// date columns go through TmDate into nullable values, so an unset date can stay null
        /// instead of forcing a value.
        /// </summary>
        static Invoice Parser(DataReaderParserContext Context) => new Invoice()
        {
            Id = Context.TmId(),
            ContactId = Context.TmContactId(),
            MatterId = Context.TmMatterId(),
            Type = Context.TryParseString(Fields.Entry),
            TransactionDate = Context.TmDate(Fields.UpdatedAt),
            TransactionNumber = Context.TryParseLong(Fields.Autonum),
            Balance = Context.TryParseDecimal(Fields.RelatedUpdatedAt),
            Paid = Context.TryParseDecimal(Fields.RelatedCreatedAt),
            Memo = Context.TmMemo(),
            PostDate_Local = Context.TmDate(Fields.UpdatedAtLocal),
            BilledDate_Local = Context.TmDate(Fields.CreatedAtLocal),
            Created_By_User_UserName = Context.TmCreatedBy_User_Login(),
            Created_At_Local = Context.TmCreatedAt(),
            Updated_At_Local = Context.TmUpdatedAt(),
        };
        /// <summary>
        /// Exports all Invoice records using the provided database connection settings.
        /// </summary>
        /// <param name="ConnectionString">The database connection string.</param>
        /// <param name="ConnectionType">The type of database connection.</param>
        /// <param name="Schema">The schema to use for the query.</param>
        /// <param name="Token">The cancellation token.</param>
        /// <returns>An async enumerable of Invoice records.</returns>
        public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            // Schema is pasted verbatim between the two fragments, so it must be exactly the
            // schema name the fragments expect around it.
            global::System.String Query = global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.INVOICE_SELECT_001  +Schema+ global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.INVOICE_SELECT_002;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }

    /// <summary>
    /// Matter row; Codes and CustomValuesByColumn come from the ExtendableRecord base and are
    /// filled in Parser alongside the declared properties.
    /// </summary>
    internal record Matter : ExtendableRecord
    {
        public required string ContactId { get; init; }
        public required string Display_Number { get; init; }
        public required string Contact_Display_Number { get; init; }
        public required string Client { get; init; }
        public required string Description { get; init; }
        public required string Subject { get; init; }
        public required string Status { get; init; }
        public required bool Archived { get; init; }
        public required string Memo { get; init; }
        /// <summary>
        /// Built by a dedicated context helper rather than a single column read, and held as an
        /// immutable array so the record stays read-only.
        /// </summary>
        public required ImmutableArray<string> Primary_Staff_Initials { get; init; }
        public required string Created_By_User_UserName { get; init; }
        /// <summary>
        /// These two values are read from the columns named by Fields.Id and Fields.ClientId, not
        /// from separate PcLaw-named fields.
        /// </summary>
        public required string PcLaw_Matter_Id { get; init; }
        public required string PcLaw_Matter_ReferenceCode { get; init; }
        public required DateTime? Created_At_Local { get; init; }
        public required DateTime? Updated_At_Local { get; init; }
        /// <summary>
        /// Shows Subject as the main data and Status as a postfix in the debugger view.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Postfix.Add(Status);
        /// <summary>
        /// Custom values are read against the matter entity's custom-field schema. Unlike Invoice,
        /// the created and updated timestamps pass through OldIsNull before being stored.
        /// </summary>
        static Matter Parser(DataReaderParserContext Context) => new Matter()
        {
            Id = Context.TmId(),
            ContactId = Context.TmContactId(),
            Primary_Staff_Initials = Context.Primary_Staff_Initials(),
            Display_Number = Context.TryParseString(Fields.Number),
            Contact_Display_Number = Context.TryParseString(Fields.RelatedNumber),
            Client = Context.TryParseString(Fields.To),
            Subject = Context.TryParseString(Fields.Subject),
            Description = Context.TryParseString(Fields.Description),
            Status = Context.TryParseString(Fields.Entry),
            Archived = Context.TmArchived(),
            Memo = Context.TmMemo(),
            Created_By_User_UserName = Context.TmCreatedBy_User_Login(),
            Codes = Context.TmCCode(),
            CustomValuesByColumn = Context.CustomFields(CustomFields.EntitySchemas.Matter.CustomFields),
            PcLaw_Matter_Id = Context.TryParseString(Fields.Id),
            PcLaw_Matter_ReferenceCode = Context.TryParseString(Fields.ClientId),
            Created_At_Local = Context.TmCreatedAt().OldIsNull(),
            Updated_At_Local = Context.TmUpdatedAt().OldIsNull(),
        };
        /// <summary>
        /// Exports all Matter records using the provided database connection settings.
        /// </summary>
        /// <param name="ConnectionString">The database connection string.</param>
        /// <param name="ConnectionType">The type of database connection.</param>
        /// <param name="Schema">The schema to use for the query.</param>
        /// <param name="Token">The cancellation token.</param>
        /// <returns>An async enumerable of Matter records.</returns>
        public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            // Schema is inserted three times between four fragments, so each schema-qualified
            // reference in the matter query uses the same schema.
            global::System.String Query = global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.MATTER_SELECT_001 +Schema+ global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.MATTER_SELECT_002 +Schema+ global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.MATTER_SELECT_003 +Schema+ global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.MATTER_SELECT_004;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }

    /// <summary>
    /// Lookup of distinct matter stages, built from the same status column that Matter.Status
    /// reads.
    /// </summary>
    internal record MatterStage : LegacyRecord<string>
    {
        public required string Subject { get; init; }
        static MatterStage Parser(DataReaderParserContext Context)
        {
            // The status text serves as both key and label, so two rows with the same status build
            // records with identical declared values.
            var status = Context.TryParseString(Fields.Entry);
            return new MatterStage()
            {
                Id = status,
                Subject = status
            };
        }
        /// <summary>
        /// Exports all MatterStage records using the provided database connection settings.
        /// </summary>
        /// <param name="ConnectionString">The database connection string.</param>
        /// <param name="ConnectionType">The type of database connection.</param>
        /// <param name="Schema">The schema to use for the query.</param>
        /// <param name="Token">The cancellation token.</param>
        /// <returns>An async enumerable of MatterStage records.</returns>
        public static IAsyncEnumerable<MatterStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            global::System.String Query = global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.MATTERSTAGE_SELECT_001  +Schema+ global::UniversalMigrator.Extract.TimeMatters.Legacy.Sqls.MATTERSTAGE_SELECT_002;
            // Distinct relies on record value equality to drop repeated statuses; for example,
            // rows with "Open", "Open" and "Closed" yield two stages.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token).Distinct();
        }
    }

}
