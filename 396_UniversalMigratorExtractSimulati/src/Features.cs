/*
 * Defines int-backed enums for computer type and gender, with explicit zero-based values.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public enum Computer : int
{
    Workstation = 0, 
    Mac = 1, 
}

public enum Gender : int
{
    Female = 0, 
    Male = 1, 
}
