/*
 * Builds a personal local part from the full first name, the surname's initial and a random
 * number.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     "johns166@gmail.com".
/// </summary>
public sealed class FirstNameLastInitialNumberEmailAddressGenerator : PersonalEmailAddressGenerator {
    protected override string Local(INamedPerson person) {
        return $"{person.FirstName}{person.LastName[0]}{person.Dice.Next(1, 1000)}";
    }
}
