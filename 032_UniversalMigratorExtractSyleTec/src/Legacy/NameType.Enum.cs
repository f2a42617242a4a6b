/*
 * Assigns fixed integer codes 0 to 18 to kinds of name record, such as single parties, lists,
 * groups and prospects.
 */
namespace UniversalMigrator.Extract.SyleTec.Legacy
{
    internal enum NameType
    {
        /// <summary>
        /// Zero is the enum default, so an unset value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Firm = 1,
        Employee = 2,
        Contact = 3,
        Client = 4,
        Matter = 5,
        Vendor = 6,
        ConflictApproval = 7,
        EmployeeList = 8,
        ContactList = 9,
        ProspectList = 10,
        ClientList = 11,
        JobList = 12,
        VendorList = 13,
        EmployeeGroup = 14,
        JobGroup = 15,
        ClientProspect = 16,
        JobProspect = 17,
        MultiPayor = 18,
    }
}
