using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a contact (person or company); the company is kept as an id, and the addresses, phone
/// numbers, emails, tags and custom field values stay in the JSON.
/// </summary>
public class ContactStorage : StorageBase<long, ContactJson>
{
    public ContactType Type { get; set; }
    public string? Name { get; set; }
    public string? Prefix { get; set; }
    public string? First_Name { get; set; }
    public string? Middle_Name { get; set; }
    public string? Last_Name { get; set; }
    public string? Title { get; set; }
    public string? Primary_Email_Address { get; set; }
    public DateOnly? Date_Of_Birth { get; set; }
    public string? Ledes_Client_Id { get; set; }
    public string? Sales_Tax_Number { get; set; }
    public long? Client_Connect_User_Id { get; set; }
    public long? Company_Id { get; set; }
    public override void From ( ContactJson Item )
    {
        base.From ( Item );
        Type = Item.Type;
        Name = Item.Name;
        Prefix = Item.Prefix;
        First_Name = Item.First_Name;
        Middle_Name = Item.Middle_Name;
        Last_Name = Item.Last_Name;
        Title = Item.Title;
        Primary_Email_Address = Item.Primary_Email_Address;
        Date_Of_Birth = Item.Date_Of_Birth;
        Ledes_Client_Id = Item.Ledes_Client_Id;
        Sales_Tax_Number = Item.Sales_Tax_Number;
        Client_Connect_User_Id = Item.Client_Connect_User_Id;
        Company_Id = Item.Company?.Id;
    }
}
