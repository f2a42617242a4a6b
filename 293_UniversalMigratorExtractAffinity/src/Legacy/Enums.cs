/*
 * Declares four enumerations: two status sets with explicit integer values and two sets numbered
 * implicitly from zero.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy;

internal enum ActivityStatus
{
    Normal = 0,
    Cancelled = 1,
    Reversed = 2
}

/// <summary>
/// Unknown is 0, the default value; inserting a member renumbers every later one.
/// </summary>
enum ContactColumn
{
    Unknown,
    SearchName,
    Name,
    Name_Short,
    Name_Long,
    Name_First,
    Name_Middle,
    Name_Last,
    Gender,
    Title,
    Prefix,
    DateOfBirth,
    Occupation,
    Acn,
    Abn,
    Tfn
}

enum ContactDefaultAddress
{
    Unknown,
    Standard,
    Registered,
    Postal
}

internal enum InvoiceStatus
{
    Normal = 0,
    CreditNote = 1,
    Cancelled = 2,
    Reversed = 3
}
