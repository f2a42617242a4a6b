/*
 * Copies a bank transaction JSON record into a flat storage row: From passes the item to the base
 * class first, then copies the scalar fields and reduces the client, matter, bank account, bill
 * and allocation to nullable ids.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a bank transaction; the client, matter, bank account, bill and allocation are kept as
/// ids.
/// </summary>
public class BankTransactionStorage : StorageBase<long, BankTransactionJson>, IMatter_Id
{
    public BankTransactionType Type { get; set; }
    public string? Source { get; set; }
    public string? Confirmation { get; set; }
    /// <summary>
    /// Date is a non-nullable DateTimeOffset, so every row carries one.
    /// </summary>
    public DateTimeOffset Date { get; set; }
    public decimal Amount { get; set; }
    public string? Currency { get; set; }
    public string? Description { get; set; }
    public decimal? Exchange_Rate { get; set; }
    public string? Transaction_Type { get; set; }
    public bool Clio_Payments_Transaction { get; set; }
    /// <summary>
    /// Amount, Funds_In and Funds_Out are each copied as given; the row neither derives one from
    /// the others nor checks that they agree.
    /// </summary>
    public decimal Funds_In { get; set; }
    public decimal Funds_Out { get; set; }
    public long? Client_Id { get; set; }
    public long? Matter_Id { get; set; }
    public long? Bank_Account_Id { get; set; }
    public long? Bill_Id { get; set; }
    public long? Allocation_Id { get; set; }
    public override void From ( BankTransactionJson Item )
    {
        base.From ( Item );
        Type = Item.Type;
        Source = Item.Source;
        Confirmation = Item.Confirmation;
        Date = Item.Date;
        Amount = Item.Amount;
        Currency = Item.Currency;
        Description = Item.Description;
        Exchange_Rate = Item.Exchange_Rate;
        Transaction_Type = Item.Transaction_Type;
        Clio_Payments_Transaction = Item.Clio_Payments_Transaction;
        Funds_In = Item.Funds_In;
        Funds_Out = Item.Funds_Out;
        // Each ?.Id gives null when that link is absent, so a transaction without a bill has a
        // null Bill_Id.
        Client_Id = Item.Client?.Id;
        Matter_Id = Item.Matter?.Id;
        Bank_Account_Id = Item.Bank_Account?.Id;
        Bill_Id = Item.Bill?.Id;
        Allocation_Id = Item.Allocation?.Id;
    }
}
