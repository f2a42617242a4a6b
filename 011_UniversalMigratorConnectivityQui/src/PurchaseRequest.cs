/*
 * Collects the fields of a QuickBooks purchase request and turns them into its body. Every
 * property is an Optional that the constructor resets, and callers fill in only the ones they need
 * through init. GetNextContent copies each one, in a fixed order, onto an ExpandoObject under the
 * same wire name that PurchaseJson reads. The response is typed as PurchaseJson through IRequest.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <seealso cref="!:https://developer.intuit.com/app/developer/qbo/docs/api/accounting/all-entities/purchase#create-a-purchase"/>
public record PurchaseRequest : RequestBase, IRequest<PurchaseJson>
{
    public Optional<string> SyncToken { get; init; }
    public Optional<string> AccountId { get; init; }
    public Optional<string> CurrencyId { get; init; }
    public Optional<string> DepartmentId { get; init; }
    public Optional<string> PaymentMethodId { get; init; }
    public Optional<PolyRefJson> Entity { get; init; }
    public Optional<PaymentType> PaymentType { get; init; }
    public Optional<DateOnly> Date { get; init; }
    public Optional<PrintStatus> PrintStatus { get; init; }
    public Optional<string> TransactionSource { get; init; }
    /// <summary>
    /// The nullable array gives three states: unset, set to null, or set to an array. LineItems
    /// below works the same way.
    /// </summary>
    public Optional<ImmutableArray<TransactionRefJson>?> LinkedTransactions { get; init; }
    public Optional<ImmutableArray<LineItemJson>?> LineItems { get; init; }
    public Optional<string> DocNumber { get; init; }
    public Optional<string> Note { get; init; }
    public Optional<bool> IsCredit { get; init; }

    /// <summary>
    /// The five plain string ids go through AddRef under their "...Ref" names. Entity, which is
    /// already a PolyRefJson, and every other value go through AddProperty unchanged.
    /// </summary>
    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(SyncToken, "SyncToken")
        .AddRef(AccountId, "AccountRef")
        .AddRef(CurrencyId, "CurrencyRef")
        .AddRef(DepartmentId, "DepartmentRef")
        .AddRef(PaymentMethodId, "PaymentMethodRef")
        .AddProperty(Entity, "EntityRef")
        .AddProperty(PaymentType, "PaymentType")
        .AddProperty(Date, "TxnDate")
        .AddProperty(PrintStatus, "PrintStatus")
        .AddProperty(TransactionSource, "TxnSource")
        .AddProperty(LinkedTransactions, "LinkedTxn")
        .AddProperty(LineItems, "Line")
        .AddProperty(DocNumber, "DocNumber")
        .AddProperty(Note, "PrivateNote")
        .AddProperty(IsCredit, "Credit");

    /// <summary>
    /// Gives each of the fifteen properties a newly constructed Optional, so any property left out
    /// of an object initializer keeps that state.
    /// </summary>
    public PurchaseRequest()
    {
        SyncToken = new Optional<string>();
        AccountId = new Optional<string>();
        CurrencyId = new Optional<string>();
        DepartmentId = new Optional<string>();
        PaymentMethodId = new Optional<string>();
        Entity = new Optional<PolyRefJson>();
        PaymentType = new Optional<PaymentType>();
        Date = new Optional<DateOnly>();
        PrintStatus = new Optional<PrintStatus>();
        TransactionSource = new Optional<string>();
        LinkedTransactions = new Optional<ImmutableArray<TransactionRefJson>?>();
        LineItems = new Optional<ImmutableArray<LineItemJson>?>();
        DocNumber = new Optional<string>();
        Note = new Optional<string>();
        IsCredit = new Optional<bool>();
    }
}
