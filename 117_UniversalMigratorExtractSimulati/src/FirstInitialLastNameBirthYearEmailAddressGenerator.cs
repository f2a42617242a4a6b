/*
 * Builds a personal local part from the first initial, the full surname and the person's birth
 * year.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     "jsmith1993@gmail.com".
/// </summary>
public sealed class FirstInitialLastNameBirthYearEmailAddressGenerator : PersonalEmailAddressGenerator {
    protected override string Local(INamedPerson person) {
        return $"{person.FirstName[0]}{person.LastName}{person.BornOn.Year}";
    }
}
