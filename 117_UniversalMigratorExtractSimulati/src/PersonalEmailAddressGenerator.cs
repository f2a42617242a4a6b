namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     An email address for a person, in one of the shapes a free mail host
///     hands out: names, a birth year, initials with a number, or a random
///     adjective and noun. The host is taken at random for each address.
/// </summary>
public abstract class PersonalEmailAddressGenerator : EmailAddressGenerator {
    /// <summary>
    /// Each shape is one stateless shared instance, so it can be reused for any person.
    /// </summary>
    public static IReadOnlyList<PersonalEmailAddressGenerator> All { get; } = [
        new FirstInitialLastNameBirthYearEmailAddressGenerator(),
        new FirstNameLastInitialNumberEmailAddressGenerator(),
        new FirstNameLastNameBirthYearEmailAddressGenerator(),
        new FirstInitialLastInitialNumberEmailAddressGenerator(),
        new AdjectiveNounNumberEmailAddressGenerator()
    ];

    protected override PlaceKind Kind => PlaceKind.Personal;

    protected override string Domain(INamedPerson person) {
        // A fresh host is picked on every call, so the same person can get different hosts.
        return person.Dice.Pick(FreeEmailDomains.Values);
    }
}
