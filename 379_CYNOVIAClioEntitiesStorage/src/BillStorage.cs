/*
 * Copies a bill JSON record into a flat storage row. From hands the item to the base class first,
 * then copies the numbers, dates, state, kind and flags field by field, and reduces each linked
 * record to a nullable id. Every value is copied rather than computed, and each call overwrites
 * all properties of the row.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a bill. The amounts, dates, state and kind are copied; each linked record becomes an id,
/// and the addresses, matters, totals per matter, discount, interest and settings stay in the JSON.
/// </summary>
public class BillStorage : StorageBase<long, BillJson>, IUser_Id
{
    public string? Number { get; set; }
    public DateTimeOffset? Issued_At { get; set; }
    public DateTimeOffset? Due_At { get; set; }
    /// <summary>
    /// Tax_Rate and Secondary_Tax_Rate are non-nullable decimals, so the row always holds a rate,
    /// while Services_Tax and the other service sums further down allow null.
    /// </summary>
    public decimal Tax_Rate { get; set; }
    public decimal Secondary_Tax_Rate { get; set; }
    public string? Subject { get; set; }
    public string? Purchase_Order { get; set; }
    public BillType Type { get; set; }
    public string? Memo { get; set; }
    public DateTimeOffset? Start_At { get; set; }
    public DateTimeOffset? End_At { get; set; }
    /// <summary>
    /// Balance, Total, Paid, Pending, Due and Credits_Issued are taken as the item reports them;
    /// the row does not recompute Due from Total and Paid, so with Total 100 and Paid 40, Due is
    /// whatever the item says, not necessarily 60.
    /// </summary>
    public decimal Balance { get; set; }
    public BillState State { get; set; }
    public BillKind Kind { get; set; }
    public decimal Total { get; set; }
    public decimal Paid { get; set; }
    public DateTimeOffset? Paid_At { get; set; }
    public decimal Pending { get; set; }
    public decimal Due { get; set; }
    public decimal Credits_Issued { get; set; }
    public bool Can_Update { get; set; }
    public bool Shared { get; set; }
    public DateTimeOffset? Last_Sent_At { get; set; }
    public bool Discount_Services_Only { get; set; }
    /// <summary>
    /// The subtotals and tax sums also arrive separately: Sub_Total 100 and Total_Tax 13 are stored
    /// beside Total with no check that Total equals 113.
    /// </summary>
    public decimal Sub_Total { get; set; }
    public decimal Tax_Sum { get; set; }
    public decimal Secondary_Tax_Sum { get; set; }
    public decimal Secondary_Taxable_Sub_Total { get; set; }
    public decimal? Services_Tax { get; set; }
    public decimal? Services_Taxable_Sub_Total { get; set; }
    public decimal? Services_Secondary_Tax { get; set; }
    public decimal? Services_Secondary_Taxable_Sub_Total { get; set; }
    public decimal? Services_Sub_Total { get; set; }
    public decimal Taxable_Sub_Total { get; set; }
    public decimal Total_Tax { get; set; }
    /// <summary>
    /// Original_Bill_Id is null when the item has no Original_Bill; otherwise it holds that bill's
    /// id.
    /// </summary>
    public long? Original_Bill_Id { get; set; }
    public long? User_Id { get; set; }
    public long? Client_Id { get; set; }
    public long? Group_Id { get; set; }
    public long? Destination_Account_Id { get; set; }
    public long? Currency_Id { get; set; }
    public long? Bill_Theme_Id { get; set; }
    public override void From ( BillJson Item )
    {
        base.From ( Item );
        Number = Item.Number;
        Issued_At = Item.Issued_At;
        Due_At = Item.Due_At;
        Tax_Rate = Item.Tax_Rate;
        Secondary_Tax_Rate = Item.Secondary_Tax_Rate;
        Subject = Item.Subject;
        Purchase_Order = Item.Purchase_Order;
        Type = Item.Type;
        Memo = Item.Memo;
        Start_At = Item.Start_At;
        End_At = Item.End_At;
        Balance = Item.Balance;
        State = Item.State;
        Kind = Item.Kind;
        Total = Item.Total;
        Paid = Item.Paid;
        Paid_At = Item.Paid_At;
        Pending = Item.Pending;
        Due = Item.Due;
        Credits_Issued = Item.Credits_Issued;
        Can_Update = Item.Can_Update;
        Shared = Item.Shared;
        Last_Sent_At = Item.Last_Sent_At;
        Discount_Services_Only = Item.Discount_Services_Only;
        Sub_Total = Item.Sub_Total;
        Tax_Sum = Item.Tax_Sum;
        Secondary_Tax_Sum = Item.Secondary_Tax_Sum;
        Secondary_Taxable_Sub_Total = Item.Secondary_Taxable_Sub_Total;
        Services_Tax = Item.Services_Tax;
        Services_Taxable_Sub_Total = Item.Services_Taxable_Sub_Total;
        Services_Secondary_Tax = Item.Services_Secondary_Tax;
        Services_Secondary_Taxable_Sub_Total = Item.Services_Secondary_Taxable_Sub_Total;
        Services_Sub_Total = Item.Services_Sub_Total;
        Taxable_Sub_Total = Item.Taxable_Sub_Total;
        Total_Tax = Item.Total_Tax;
        // Each link is read with ?. on its own, so an absent link nulls only its own id; a bill
        // with a User but no Group gets User_Id set and Group_Id null.
        Original_Bill_Id = Item.Original_Bill?.Id;
        User_Id = Item.User?.Id;
        Client_Id = Item.Client?.Id;
        Group_Id = Item.Group?.Id;
        Destination_Account_Id = Item.Destination_Account?.Id;
        Currency_Id = Item.Currency?.Id;
        Bill_Theme_Id = Item.Bill_Theme?.Id;
    }
}
