/*
 * Copies a bank account JSON record into a flat storage row: From first hands the item to the base
 * class, then copies each scalar field and turns the owning user into User_Id.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a bank account; its owner is kept as an id and the merchant account mapping stays in the
/// JSON.
/// </summary>
public class BankAccountStorage : StorageBase<long, BankAccountJson>, IUser_Id
{
    public string? Holder { get; set; }
    public string? Name { get; set; }
    public string? Institution { get; set; }
    public string? Domicile_Branch { get; set; }
    public string? Account_Number { get; set; }
    public string? Transit_Number { get; set; }
    public string? Swift { get; set; }
    public string? Currency { get; set; }
    /// <summary>
    /// Balance is a non-nullable decimal, so the row always carries a number here.
    /// </summary>
    public decimal Balance { get; set; }
    public BankAccountType Type { get; set; }
    public bool Default_Account { get; set; }
    public string? General_Ledger_Number { get; set; }
    public string? Clio_Payment_Page_Link { get; set; }
    public long? User_Id { get; set; }
    /// <summary>
    /// Each call overwrites every property, so a reused row keeps nothing from an earlier item.
    /// </summary>
    public override void From ( BankAccountJson Item )
    {
        base.From ( Item );
        Holder = Item.Holder;
        Name = Item.Name;
        Institution = Item.Institution;
        Domicile_Branch = Item.Domicile_Branch;
        Account_Number = Item.Account_Number;
        Transit_Number = Item.Transit_Number;
        Swift = Item.Swift;
        Currency = Item.Currency;
        Balance = Item.Balance;
        Type = Item.Type;
        Default_Account = Item.Default_Account;
        General_Ledger_Number = Item.General_Ledger_Number;
        Clio_Payment_Page_Link = Item.Clio_Payment_Page_Link;
        // The null-conditional read gives null when the account has no User, and that user's Id
        // otherwise.
        User_Id = Item.User?.Id;
    }
}
