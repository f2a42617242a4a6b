/*
 * Enumerations that classify a contact card and each of its phone numbers, postal addresses and
 * web addresses, each mapping Unknown to zero.
 */
namespace UniversalMigrator.Connectivity.Leap;

public enum CardType
{
    /// <summary>
    /// Zero is also the value of an unassigned field or of default(CardType), so an unset card
    /// reads as Unknown.
    /// </summary>
    Unknown = 0,
    Business = 1,
    Company = 2,
    Government = 3,
    People = 4,
    Trust = 5,
    PrivatePerson = 6,
}
               
public enum PhoneNumberType
{
    Unknown = 0,
    Phone = 1,
    Fax = 2,
    Home = 3,
    Work = 4,
    Cell = 5,
    Cell2 = 6,
    Cell3 = 7,
    Cell4 = 8,
    Mobile = 9,
    Mobile2 = 10,
    Mobile3 = 11,
    Mobile4 = 12,
    Faxsimile = 13,
    Other = 14,
    Pager = 15,
    Personal = 16,
    Private = 17,
    SchoolFaxsimile = 18,
    SchoolMobile = 19,
    SchoolPhone = 20,
    WorkFaxsimile = 21,
}
              
public enum PostalAddressType
{
    Unknown = 0,
    Street = 1,
    POBox = 2,
    Physical = 3,
}
               
public enum WebAddressType
{
    Unknown = 0,
    Email = 1,
    Email2 = 2,
    Web = 3,
    Web2 = 4,
    Fax = 5,
    Link = 6,
    Other = 7,
}
