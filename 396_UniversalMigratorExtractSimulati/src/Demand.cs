/*
 * Defines int-backed enums that classify phone numbers and places, each with explicit values
 * numbered from zero.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public enum PhoneKind : int
{
    Home = 0, 
    Work = 1, 
    Fax = 2, 
    Business = 3,
    Business_Fax = 4,
    Mobile = 5,
}

public enum PlaceKind : int
{
    Home = 0, 
    Work = 1, 
    Business = 2,
    Personal = 3,
    Law_Firm = 4,
    Individual = 5,
}
