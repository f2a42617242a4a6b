/*
 * Describes a person by first and last name and birth date, plus a Dice instance from the Data
 * namespace.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public interface INamedPerson
{
    string FirstName { get; }
    string LastName { get; }
    Dice Dice { get; }
    DateTime BornOn { get; }
}
