using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for an allocation of a payment to a bill; the bill, both bank accounts, matter and contact
/// are kept as ids, the parent stays in the JSON.
/// </summary>
public class AllocationStorage : StorageBase<long, AllocationJson>, IMatter_Id, IContact_Id
{
    public DateTimeOffset? Date { get; set; }
    public decimal Amount { get; set; }
    public bool Interest { get; set; }
    public DateTimeOffset? Voided_At { get; set; }
    public string? Description { get; set; }
    public bool Has_Online_Payment { get; set; }
    public bool Destroyable { get; set; }
    public long? Bill_Id { get; set; }
    public long? Source_Bank_Account_Id { get; set; }
    public long? Destination_Bank_Account_Id { get; set; }
    public long? Matter_Id { get; set; }
    public long? Contact_Id { get; set; }
    public override void From ( AllocationJson Item )
    {
        base.From ( Item );
        Date = Item.Date;
        Amount = Item.Amount;
        Interest = Item.Interest;
        Voided_At = Item.Voided_At;
        Description = Item.Description;
        Has_Online_Payment = Item.Has_Online_Payment;
        Destroyable = Item.Destroyable;
        Bill_Id = Item.Bill?.Id;
        Source_Bank_Account_Id = Item.Source_Bank_Account?.Id;
        Destination_Bank_Account_Id = Item.Destination_Bank_Account?.Id;
        Matter_Id = Item.Matter?.Id;
        Contact_Id = Item.Contact?.Id;
    }
}
