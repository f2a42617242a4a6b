using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Pelvato.Contracts;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Records compare by value, but the ImmutableArray properties compare only by their underlying
/// array reference. Two records read separately from the same JSON therefore compare unequal
/// whenever VersionIds, rejectedVersionIds or VersionHistory hold arrays. The object-typed
/// properties compare through their runtime type's own Equals. VersionHistory nests this same type,
/// so equality and serialization recurse into past versions. The examples show Amount equal to
/// Quantity times Price: 4 × 4500 = 18000 here, and 1 × 3000 = 3000 in the history entry. The
/// examples also show ExpenseDate as Unix seconds: 1398806400 falls on 2014-04-30, the same day as
/// the ValidFrom example. That history entry carries a string expenseDate and other fields this
/// type does not declare. Reading such entries into this type depends on the serializer options
/// used elsewhere.
/// </summary>
public record ExpenseActivityJson : JsonRecord, IHasId<string>, ISbSyncValue
{
    /// <summary>
    /// The id is ExpenseId, not ExpenseVersionId or ExpenseActivityId, so every version of one
    /// expense shares it. Lookups by id cannot tell versions apart. The explicit implementation
    /// keeps Id off the public surface, so System.Text.Json never writes or reads an "Id" property
    /// for it.
    /// </summary>
    string IHasId<string>.Id => ExpenseId;
    /// <example>Pelvato.Legal.Serialization.Expenses.JsonExpenseActivity, Pelvato.Legal.Serialization</example>
    [JsonPropertyName("$type")] public string JsonType { get; init; }
    /// <example>true</example>
    public bool IsBillable { get; init; }
    /// <example>8b268cb7-b241-4341-9439-de58b41251e7</example>
    public string ExpenseEarnerStaffId { get; init; }
    /// <example>c9713920-acd0-49c2-ae06-97a51c4c96ac</example>
    public string MatterId { get; init; }
    /// <example>Colour Luncheon</example>
    public string Description { get; init; }
    /// <example>(whatever random, includes punctuation)</example>
    public string Notes { get; init; }
    /// <example>1e073fc9-8ca2-4c88-b27b-218035ecc5e6</example>
    public string CreatedByUserId { get; init; }
    /// <example>1d9acddc-5d54-4902-8192-ef943cd91495</example>
    public string ExpenseVersionId { get; init; }
    /// <example>dd604ce6-be9f-4d81-afd5-a4f63ef7a608</example>
    public string ExpenseActivityId { get; init; }
    /// <example>L210</example>
    public string UtbmsActivityCode { get; init; }
    /// <example>L200</example>
    public string UtbmsTaskCode { get; init; }
    /// <example>null</example>
    public string? InvoiceId { get; init; }
    /// <example>1398806400</example>
    public long ExpenseDate { get; init; }
    /// <example>4</example>
    public long Quantity { get; init; }
    /// <example>4500</example>
    public long Price { get; init; }
    /// <example>false</example>
    public bool IsDeleted { get; init; }
    /// <example>true</example>
    public bool Finalized { get; init; }
    /// <example>false</example>
    public bool Waived { get; init; }
    /// <example>0</example>
    public long Source { get; init; }
    /// <example>0.00000000000000000000</example>
    public decimal Tax { get; init; }
    /// <example>false</example>
    public bool AmountIncludesTax { get; init; }
    /// <example>false</example>
    public bool IsTaxOverridden { get; init; }
    /// <example>false</example>
    public bool IsInvoicedExternally { get; init; }
    /// <example>false</example>
    public bool IsAnticipated { get; init; }
    /// <example>null</example>
    public object AttachmentFile { get; init; }
    /// <example>null</example>
    public object TaxBreakdown { get; init; }
    /// <example>2014-04-30T00:00:00.0000000</example>
    public DateTime ValidFrom { get; init; }
    /// <example>null</example>
    public object ValidTo { get; init; }
    /// <example>null</example>
    public object? PendingPreviousVersionId { get; init; }
    /// <example>true</example>
    public bool HasTax { get; init; }
    /// <example>[ "1d9acddc-5d54-4902-8192-ef943cd91495" ]</example>
    public ImmutableArray<string>? VersionIds { get; init; }
    /// <example>[ ]</example>
    public ImmutableArray<string>? rejectedVersionIds { get; init; }
    /// <example>d05a61a5-be30-4c28-87fe-3d46a5c74222</example>
    public string ExpenseId { get; init; }
    /// <example>18000</example>
    public long Amount { get; init; }
    /// <example>d05a61a5-be30-4c28-87fe-3d46a5c74222</example>
    public string? OperatingChequeId { get; init; }
    /// <example>2014-05-08T06:30:32.8384370Z</example>
    public DateTime CreatedTimeStamp { get; init; }
    /// <example>[ {   "expenseId": "513b204e-b03f-4f57-a2f3-ce4165cac916",   "matterId": "7b807a20-c0f0-4b42-bbe4-ba67c3dd6f5f",   "expenseEarnerStaffId": "041b4357-1f1a-461c-ae5f-0ff6c7416e27",   "createdByUserId": "041b4357-1f1a-461c-ae5f-0ff6c7416e27",   "description": "CD of Trial Bundle containing...",   "isBilled": false,   "isBillable": true,   "expenseDate": "2012-12-30T00:00:00+00:00",   "utbmsActivityCode": "E101",   "utbmsTaskCode": "L200",   "bureaucraticTaskCode": null,   "isAnticipated": true,   "quantity": 1,   "price": 3000,   "amount": 3000,   "isInvoiced": false,   "invoiceNumber": null,   "invoiceId": null,   "operatingChequeId": null,   "taxAmount": 0,   "taxRate": 0.0000,   "isTaxOverridden": false,   "isTaxHistorical": false,   "taxType": null,   "taxCode": null,   "taxBreakdown": [],   "amountIncludesTax": false,   "notes": "rarer than words at graduation parties",   "attachmentFile": null,   "hasTax": false,   "isDeleted": true,   "taxBreakdowns": [],   "Source": 0 }, {   "expenseId": "513b204e-b03f-4f57-a2f3-ce4165cac916",   "matterId": "7b807a20-c0f0-4b42-bbe4-ba67c3dd6f5f",   "expenseEarnerStaffId": "041b4357-1f1a-461c-ae5f-0ff6c7416e27",   "createdByUserId": "041b4357-1f1a-461c-ae5f-0ff6c7416e27",   "description": "CD of Trial Bundle containing...",   "isBilled": false,   "isBillable": true,   "expenseDate": "2012-12-30T00:00:00+00:00",   "utbmsActivityCode": "E101",   "utbmsTaskCode": "L200",   "bureaucraticTaskCode": null,   "isAnticipated": true,   "quantity": 1,   "price": 1300,   "amount": 1300,   "isInvoiced": false,   "invoiceNumber": null,   "invoiceId": null,   "operatingChequeId": null,   "taxAmount": 0,   "taxRate": 0.0000,   "isTaxOverridden": false,   "isTaxHistorical": false,   "taxType": null,   "taxCode": null,   "taxBreakdown": [],   "amountIncludesTax": false,   "notes": "rarer than words at graduation parties",   "attachmentFile": null,   "hasTax": false,   "isDeleted": false,   "taxBreakdowns": [],   "Source": 0 } ]</example>
    public ImmutableArray<ExpenseActivityJson>? VersionHistory { get; init; }
    /// <example>2019-04-25T00:34:05.714Z</example>
    [JsonPropertyName("$sbSyncValue")] public string? SbSyncValue { get; init; }
}
