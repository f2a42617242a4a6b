/*
 * Carries accounts-payable settings whose init-only properties write to backing fields, so omitted
 * text values read "None" and omitted amounts read zero.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record UserJsonAccountsPayableInfo : DisplayRecord
{
    /// <summary>
    /// These defaults apply only when an initializer omits the property; an explicitly assigned
    /// null is stored unchanged.
    /// </summary>
    string _AssociatedContact = "None";
    string _AutoCreatePayableDuringBilling = "None";
    decimal _MaxAmount;
    decimal _RateOrPercentage;
    
    public string AssociatedContact
    {
        get => _AssociatedContact;
        init => _AssociatedContact = value;
    }
    
    public string AutoCreatePayableDuringBilling
    {
        get => _AutoCreatePayableDuringBilling;
        init => _AutoCreatePayableDuringBilling = value;
    }
    
    public decimal MaxAmount
    {
        get => _MaxAmount;
        init => _MaxAmount = value;
    }
    
    public decimal RateOrPercentage
    {
        get => _RateOrPercentage;
        init => _RateOrPercentage = value;
    }
}
