/*
 * Lists the contact fields; the members after Id take the implicit values 3 through 7.
 */
namespace UniversalMigrator.Extract.TimeSlips;

public enum ContactField
{
    Unknown=0, None=1, Id=2,
    Name_Nickname1
    , Name_Nickname2
    , Name_FullName
    , Contact_InReferenceTo
    , Contact_Address1_Line1,
}
