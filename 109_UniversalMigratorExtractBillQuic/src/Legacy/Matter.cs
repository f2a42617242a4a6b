/*
 * Maps rows of a legacy matter table into immutable Matter records and streams them. ListAsync
 * hands the table name and the static Parser to LegacyParser.ListAsync, which uses Parser to build
 * each record from the reader context. Every property is required and init-only, so Parser's
 * object initializer must assign each one, and a record can't change once it is built. Text
 * columns become nullable strings, the status a MatterStatus, the amounts decimals and the flags
 * bools.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy
{
    partial record Matter : LegacyBase
    {
        /// <summary>
        /// Because the property is both required and init-only, the compiler rejects any object
        /// initializer that leaves it out. Any property added to this record with required must
        /// also be set in Parser, or the build fails. Null is still accepted because the type is
        /// nullable.
        /// </summary>
        public required string? ClientId { get; init; }

        public required string? UserId { get; init; }

        public required string? FeeScheduleId { get; init; }

        /// <summary>
        /// Status is non-nullable, yet Parser hands MatterStatuses.TryParse a string that is null
        /// when the column is missing or empty, so that method decides what an absent status
        /// becomes.
        /// </summary>
        public required MatterStatus Status { get; init; }

        /// <summary>
        /// Nullable, so a matter without an opening date can hold null. Parser passes the reader's
        /// date through OldIsNull before assigning it here.
        /// </summary>
        public required DateOnly? Date_Opened { get; init; }

        public required string? ReferenceCode { get; init; }

        public required string? Description { get; init; }

        public required string? Street1 { get; init; }

        public required string? Street2 { get; init; }

        public required string? Street3 { get; init; }

        public required string? City { get; init; }

        public required string? Region { get; init; }

        public required string? PostalCode { get; init; }

        public required string? Country { get; init; }

        public required string? Memo { get; init; }

        public required string? Custom_Matter_PaymentTermId { get; init; }

        public required string? Custom_Matter_InvoiceTypeId { get; init; }

        public required string? Custom_Matter_StatementTypeId { get; init; }

        public required string? Custom_Matter_BillingTypeId { get; init; }

        public required string? Custom_Matter_CurrencyId { get; init; }

        /// <summary>
        /// The three amounts are plain decimals, not decimal?, so a record has no null state for a
        /// missing amount. Whatever TryParseDecimal returns is stored unchanged.
        /// </summary>
        public required decimal Custom_Matter_Cost { get; init; }

        public required decimal Custom_Matter_FeeAmount { get; init; }

        public required decimal Custom_Matter_RetainerAmount { get; init; }

        /// <summary>
        /// Non-nullable flag, filled from its column by TryParseBool in Parser.
        /// </summary>
        public required bool Custom_Matter_JointInvoice { get; init; }

        public required bool Custom_Matter_EmailInvoice { get; init; }

        /// <summary>
        /// The seven Other properties are filled from the Other1 to Other7 columns in matching
        /// order, each read as text with empty values turned into null.
        /// </summary>
        public required string? Custom_Matter_Other1 { get; init; }

        public required string? Custom_Matter_Other2 { get; init; }

        public required string? Custom_Matter_Other3 { get; init; }

        public required string? Custom_Matter_Other4 { get; init; }

        public required string? Custom_Matter_Other5 { get; init; }

        public required string? Custom_Matter_Other6 { get; init; }

        public required string? Custom_Matter_Other7 { get; init; }

        /// <summary>
        /// Returns the base builder's output without adding anything, so a Matter appears in the
        /// debugger the same way as any other LegacyBase record.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            var Output = base.GetDebuggerDisplayBuilder(Builder);

            return Output;
        }

        /// <summary>
        /// Builds one Matter from the current reader row. Every text column is read with
        /// DiscardEmpty: true, so a missing or empty value becomes null rather than failing the row;
        /// the decimals and bools are read without that flag.
        /// </summary>
        static Matter Parser(DataReaderParserContext Context)
        {
            // Id and Updated_At are not declared in this record. They are inherited from
            // LegacyBase and are set here together with the required properties. Column names
            // don't always match property names: DateOpened feeds Date_Opened, and Cost,
            // InvoiceTypeId and the other bare columns feed the Custom_Matter_ properties.
            return new()
            {
                Id = Context.TryParseString(Table.Id, DiscardEmpty: true),
                ClientId = Context.TryParseString(Table.ClientId, DiscardEmpty: true),
                UserId = Context.TryParseString(Table.UserId, DiscardEmpty: true),
                FeeScheduleId = Context.TryParseString(Table.FeeScheduleId, DiscardEmpty: true),
                Status = MatterStatuses.TryParse(Context.TryParseString(Table.Status, DiscardEmpty: true)),
                Date_Opened = Context.TryParseDateOnly(Table.DateOpened).OldIsNull(),
                ReferenceCode = Context.TryParseString(Table.ReferenceCode, DiscardEmpty: true),
                Description = Context.TryParseString(Table.Description, DiscardEmpty: true),
                Street1 = Context.TryParseString(Table.Street1, DiscardEmpty: true),
                Street2 = Context.TryParseString(Table.Street2, DiscardEmpty: true),
                Street3 = Context.TryParseString(Table.Street3, DiscardEmpty: true),
                City = Context.TryParseString(Table.City, DiscardEmpty: true),
                Region = Context.TryParseString(Table.Region, DiscardEmpty: true),
                PostalCode = Context.TryParseString(Table.PostalCode, DiscardEmpty: true),
                Country = Context.TryParseString(Table.Country, DiscardEmpty: true),
                Memo = Context.TryParseString(Table.Memo, DiscardEmpty: true),
                Custom_Matter_InvoiceTypeId = Context.TryParseString(Table.InvoiceTypeId, DiscardEmpty: true),
                Custom_Matter_StatementTypeId = Context.TryParseString(Table.StatementTypeId, DiscardEmpty: true),
                Custom_Matter_CurrencyId = Context.TryParseString(Table.CurrencyId, DiscardEmpty: true),
                Custom_Matter_BillingTypeId = Context.TryParseString(Table.BillingTypeId, DiscardEmpty: true),
                Custom_Matter_PaymentTermId = Context.TryParseString(Table.PaymentTermId, DiscardEmpty: true),
                Custom_Matter_Cost = Context.TryParseDecimal(Table.Cost),
                Custom_Matter_FeeAmount = Context.TryParseDecimal(Table.FeeAmount),
                Custom_Matter_RetainerAmount = Context.TryParseDecimal(Table.RetainerAmount),
                Custom_Matter_JointInvoice = Context.TryParseBool(Table.JointInvoice),
                Custom_Matter_EmailInvoice = Context.TryParseBool(Table.EmailInvoice),
                Custom_Matter_Other1 = Context.TryParseString(Table.Other1, DiscardEmpty: true),
                Custom_Matter_Other2 = Context.TryParseString(Table.Other2, DiscardEmpty: true),
                Custom_Matter_Other3 = Context.TryParseString(Table.Other3, DiscardEmpty: true),
                Custom_Matter_Other4 = Context.TryParseString(Table.Other4, DiscardEmpty: true),
                Custom_Matter_Other5 = Context.TryParseString(Table.Other5, DiscardEmpty: true),
                Custom_Matter_Other6 = Context.TryParseString(Table.Other6, DiscardEmpty: true),
                Custom_Matter_Other7 = Context.TryParseString(Table.Other7, DiscardEmpty: true),
                Updated_At = Context.Updated_At(Table.ModifiedDate)
            };
        }

        /// <summary>
        /// Wires the connection details, the table name and Parser into LegacyParser.ListAsync and
        /// returns its stream of Matter records without doing any reading itself. With the default
        /// Token, which is CancellationToken.None, the enumeration can't be cancelled.
        /// </summary>
        public static IAsyncEnumerable<Matter> ListAsync
        (
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            // The source table comes from Table.Name, not from the caller.
            var LegacyTable = Table.Name;

            return LegacyParser.ListAsync
            (
                ConnectionString,
                ConnectionType,
                Parser,
                LegacyTable,
                Token
            );
        }
    }
}
