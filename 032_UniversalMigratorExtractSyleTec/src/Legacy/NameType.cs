/*
 * Translates the integer type codes stored in legacy name rows into the NameType enum, and answers
 * which broad category a NameType belongs to. Parse turns raw database values into enum members,
 * and the extension methods classify them. The nullable overloads return false for a missing type,
 * so callers need no null check of their own.
 */
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal static class NameTypes
{
    /// <summary>
    /// Any code not listed, including gaps such as 3 or 7, yields NameType.Unknown instead of
    /// throwing, so callers must handle Unknown.
    /// </summary>
    public static NameType Parse(long Input) =>
        Input switch
        {
            0 => NameType.Firm,
            1 => NameType.Employee,
            2 => NameType.Contact,
            4 => NameType.Client,
            5 => NameType.Matter,
            6 => NameType.Vendor,
            21 => NameType.ConflictApproval,
            51 => NameType.EmployeeList,
            52 => NameType.ContactList,
            53 => NameType.ProspectList,
            54 => NameType.ClientList,
            55 => NameType.JobList,
            56 => NameType.VendorList,
            100 => NameType.EmployeeGroup,
            101 => NameType.JobGroup,
            104 => NameType.ClientProspect,
            105 => NameType.JobProspect,
            205 => NameType.MultiPayor,
            _ => NameType.Unknown
        };
}

internal static class NameTypeExtensions
{
    public static bool IsContact(this NameType This) =>
        This is NameType.Contact or NameType.Client or NameType.Vendor;

    public static bool IsContact(this NameType? This) =>
        This.HasValue && This.Value.IsContact();

    public static bool IsMatter(this NameType This) => This is NameType.Matter;

    public static bool IsMatter(this NameType? This) =>
        This.HasValue && This.Value.IsMatter();

    public static bool IsUser(this NameType This) => This is NameType.Employee;

    public static bool IsUser(this NameType? This) =>
        This.HasValue && This.Value.IsUser();
}
