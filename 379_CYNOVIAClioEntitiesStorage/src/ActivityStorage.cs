/*
 * Flattens one activity JSON record into a storage row: From passes the same item to the base
 * class's From, then copies the scalar fields and reduces every linked record to its id, null
 * where the link is absent. Nothing is computed; each value is read straight from the item.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for an activity (time entry, expense or fixed fee). Every linked record is kept only as its
/// id; the subject, the contingency fee record and the description record stay in the JSON.
/// </summary>
public class ActivityStorage : StorageBase<long, ActivityJson>, IMatter_Id, IUser_Id
{
    public ActivityJsonType Type { get; set; }
    public DateTimeOffset? Date { get; set; }
    public decimal? Quantity { get; set; }
    public decimal? Rounded_Quantity { get; set; }
    public decimal? Quantity_In_Hours { get; set; }
    public decimal? Rounded_Quantity_In_Hours { get; set; }
    /// <summary>
    /// Price is a non-nullable decimal, while the quantities and totals around it allow null.
    /// </summary>
    public decimal Price { get; set; }
    public string? Note { get; set; }
    public bool Flat_Rate { get; set; }
    public bool Billed { get; set; }
    public decimal? Total { get; set; }
    public decimal? Non_Billable_Total { get; set; }
    public bool Contingency_Fee { get; set; }
    public string? Reference { get; set; }
    public bool Non_Billable { get; set; }
    public bool No_Charge { get; set; }
    public DateTimeOffset? Posted_At { get; set; }
    public ActivityJsonTaxSetting? Tax_Setting { get; set; }
    public long? Activity_Description_Id { get; set; }
    public long? Expense_Category_Id { get; set; }
    public long? Fixed_Fee_Category_Id { get; set; }
    public long? Bill_Id { get; set; }
    public long? Communication_Id { get; set; }
    public long? Client_Portal_Id { get; set; }
    public long? Matter_Id { get; set; }
    public long? Matter_Note_Id { get; set; }
    public long? Contact_Note_Id { get; set; }
    public long? User_Id { get; set; }
    public long? Utbms_Expense_Id { get; set; }
    public long? Vendor_Id { get; set; }
    /// <summary>
    /// Calendar_Entry_Id is the only link typed string? rather than long?, and it takes the
    /// calendar entry's Id as the item gives it.
    /// </summary>
    public string? Calendar_Entry_Id { get; set; }
    public long? Task_Id { get; set; }
    public long? Timer_Id { get; set; }
    public long? Document_Version_Id { get; set; }
    public long? Text_Message_Conversation_Id { get; set; }
    public long? Currency_Id { get; set; }
    /// <summary>
    /// Every property is assigned on each call, so calling From again on the same row replaces all
    /// values, and a link dropped since the last call resets its id to null.
    /// </summary>
    public override void From ( ActivityJson Item )
    {
        // Runs first so the base part of the row is filled from the same item; none of the
        // assignments after it reads another, so their order does not matter.
        base.From ( Item );
        Type = Item.Type;
        Date = Item.Date;
        Quantity = Item.Quantity;
        Rounded_Quantity = Item.Rounded_Quantity;
        Quantity_In_Hours = Item.Quantity_In_Hours;
        Rounded_Quantity_In_Hours = Item.Rounded_Quantity_In_Hours;
        Price = Item.Price;
        Note = Item.Note;
        Flat_Rate = Item.Flat_Rate;
        Billed = Item.Billed;
        Total = Item.Total;
        Non_Billable_Total = Item.Non_Billable_Total;
        Contingency_Fee = Item.Contingency_Fee;
        Reference = Item.Reference;
        Non_Billable = Item.Non_Billable;
        No_Charge = Item.No_Charge;
        Posted_At = Item.Posted_At;
        Tax_Setting = Item.Tax_Setting;
        Activity_Description_Id = Item.Activity_Description?.Id;
        Expense_Category_Id = Item.Expense_Category?.Id;
        Fixed_Fee_Category_Id = Item.Fixed_Fee_Category?.Id;
        Bill_Id = Item.Bill?.Id;
        Communication_Id = Item.Communication?.Id;
        Client_Portal_Id = Item.Client_Portal?.Id;
        // A Matter with Id 42 gives Matter_Id 42, while a null Matter gives null rather than 0, so
        // a missing link stays distinct from an id of zero.
        Matter_Id = Item.Matter?.Id;
        Matter_Note_Id = Item.Matter_Note?.Id;
        Contact_Note_Id = Item.Contact_Note?.Id;
        User_Id = Item.User?.Id;
        Utbms_Expense_Id = Item.Utbms_Expense?.Id;
        Vendor_Id = Item.Vendor?.Id;
        Calendar_Entry_Id = Item.Calendar_Entry?.Id;
        Task_Id = Item.Task?.Id;
        Timer_Id = Item.Timer?.Id;
        Document_Version_Id = Item.Document_Version?.Id;
        Text_Message_Conversation_Id = Item.Text_Message_Conversation?.Id;
        Currency_Id = Item.Currency?.Id;
    }
}
