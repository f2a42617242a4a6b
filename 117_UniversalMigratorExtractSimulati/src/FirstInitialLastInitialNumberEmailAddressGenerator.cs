/*
 * Builds the local part of a personal address from both initials followed by a random number.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     "js86@gmail.com".
/// </summary>
public sealed class FirstInitialLastInitialNumberEmailAddressGenerator : PersonalEmailAddressGenerator {
    protected override string Local(INamedPerson person) {
        return $"{person.FirstName[0]}{person.LastName[0]}{person.Dice.Next(1, 1000)}";
    }
}
