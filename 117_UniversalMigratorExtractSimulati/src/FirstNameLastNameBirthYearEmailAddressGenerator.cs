/*
 * Builds a personal local part from the full first name and surname followed by the person's birth
 * year.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     "johnsmith1993@gmail.com".
/// </summary>
public sealed class FirstNameLastNameBirthYearEmailAddressGenerator : PersonalEmailAddressGenerator {
    protected override string Local(INamedPerson person) {
        return $"{person.FirstName}{person.LastName}{person.BornOn.Year}";
    }
}
