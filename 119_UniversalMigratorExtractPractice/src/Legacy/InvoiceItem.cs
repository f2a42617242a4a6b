/*
 * Represents one invoice line from the Storage.InvoiceItem table: its kind, text, units, unit
 * price, tax, an optional total override, reference data and optional links to a work item entry
 * and a disbursement. ListAsync pairs a fixed SELECT with the private Parser and hands both to
 * LegacyParser.ListAsync, which yields the records as an async stream. Parser reads columns
 * through the Columns constants of both this record and InvoiceAllocation, and it converts the
 * item code with InvoiceItemTypes.Parse. The audit fields are filled by the same context helpers
 * the other legacy records use.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

using global::System;
using global::System.Data;

using global::UniversalMigrator.Storage.Legacy;


internal partial record InvoiceItem : AuditRecord<long>
{
    public required long InvoiceId { get; init; }
    public required InvoiceItemType Type { get; init; }
    public required string? Subject { get; init; }
    public required string? Description { get; init; }
    public required decimal Units { get; init; }
    public required decimal UnitsPrice { get; init; }
    public required decimal Tax { get; init; }
    /// <summary>
    /// This is nullable, so an item with no override stays distinct from an override of exactly
    /// zero.
    /// </summary>
    public required decimal? Total_Override { get; init; }
    public required DateTime? ReferenceDate { get; init; }
    public required string? ReferenceCode { get; init; }
    /// <summary>
    /// The two link ids are independent nullable values, and nothing here forces an item to carry
    /// exactly one of them.
    /// </summary>
    public required long? WorkItemEntryId { get; init; }
    public required long? DisbursementId { get; init; }
    public required long? DisplayOrder { get; init; }

    /// <summary>
    /// Appends the item kind and the subject to the base debugger text. Subject can be null, as its
    /// type allows.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Type.Add(this.Type).Data.Add(this.Subject);
    }

    private static global::UniversalMigrator.Extract.PracticeEvolve.Legacy.InvoiceItem Parser(global::System.Data.DataReaderParserContext Context)
    {
        // This is computed before the initializer. IfNotNull receives the override column and
        // TryParseDecimal as a method group, and the nullable result is assigned to Total_Override
        // below.
        decimal? Total_Override = Context.IfNotNull(InvoiceItem.Columns.Total_Override, Context.TryParseDecimal);
        return new global::UniversalMigrator.Extract.PracticeEvolve.Legacy.InvoiceItem
        {
            Id = Context.TryParseLong(InvoiceItem.Columns.Id),
            InvoiceId = Context.TryParseLong(InvoiceAllocation.Columns.InvoiceId),
            Type = InvoiceItemTypes.Parse(Context.TryParseLong(InvoiceAllocation.Columns.ItemType)),
            Subject = Context.TryParseString(InvoiceItem.Columns.Subject, true),
            Description = Context.TryParseString(InvoiceItem.Columns.Description, true),
            Units = Context.TryParseDecimal(InvoiceItem.Columns.Units),
            UnitsPrice = Context.TryParseDecimal(InvoiceItem.Columns.UnitsPrice),
            Tax = Context.TryParseDecimal(InvoiceAllocation.Columns.Tax),
            Total_Override = Total_Override,
            DisbursementId = Context.TryParseLong(InvoiceItem.Columns.DisbursementId).DefaultIsNull(default),
            WorkItemEntryId = Context.TryParseLong(InvoiceItem.Columns.WorkItemEntryId).DefaultIsNull(default),
            DisplayOrder = Context.TryParseLong(InvoiceItem.Columns.DisplayOrder),
            ReferenceCode = Context.TryParseString(InvoiceItem.Columns.ReferenceCode, true),
            ReferenceDate = Context.TryParseDateTime(InvoiceItem.Columns.ReferenceDate).OldIsNull(default(DateTime?)),
            UniqueId = Context.UniqueId(AuditRecord.Columns.UniqueId),
            Created_At = Context.CreatedOn(),
            Updated_At = Context.LastUpdatedOn(),
            Created_By_UserName = Context.CreatedBy(),
            Updated_By_UserName = Context.LastUpdatedBy()
        };
    }

    /// <inheritdoc/>
    public static global::System.Collections.Generic.IAsyncEnumerable<global::UniversalMigrator.Extract.PracticeEvolve.Legacy.InvoiceItem> ListAsync(string ConnectionString,
                                                                                                                                                    global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
                                                                                                                                                    global::System.Threading.CancellationToken Token = default)
    {
        // Selects every invoice item with no filter or ordering. The listed columns must include
        // everything Parser reads, including the InvoiceID, ItemType and Tax columns reached
        // through InvoiceAllocation.Columns.
        const string SQL = @"SELECT
                                InvoiceItemId,
                                InvoiceID,
                                ItemType,
                                Subject,
                                Description,
                                Units,
                                UnitsPrice,
                                Tax,
                                TotalOverride,
                                DisbursementID,
                                WorkItemEntryId,
                                DisplayOrder,
                                ReferenceCode,
                                ReferenceDate,
                                UniqueID,
                                CreatedOn,
                                LastUpdatedOn,
                                CreatedBy,
                                LastUpdatedBy
                            FROM Storage.InvoiceItem";
        // Parser and SQL travel together, so a new property needs both a column in the query and a
        // matching read in Parser.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
