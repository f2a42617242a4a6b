/*
 * Lists fee arrangements with Unspecified as the zero default, so Hourly, Flat and Contingent take
 * the values 1, 2 and 3.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public enum FeeArrangement
{
    Unspecified = 0,
    Hourly,
    Flat,
    Contingent,
}
