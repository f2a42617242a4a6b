/*
 * Nickname1, Nickname2 and FullName are implicitly 2, 3 and 4, unlike ContactField's numbering.
 */
namespace UniversalMigrator.Extract.TimeSlips;

public enum NameField
{
    Unknown=0, None=1, 
    Nickname1,Nickname2,
    FullName,
}
