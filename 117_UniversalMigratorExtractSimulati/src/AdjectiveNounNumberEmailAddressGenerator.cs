namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     "loudbird251@gmail.com": an adjective, a noun and a number, none of
///     which has anything to do with the person's name.
///     Needs <see cref="Adjectives" /> and <see cref="Nouns" /> filled in.
/// </summary>
public sealed class AdjectiveNounNumberEmailAddressGenerator : PersonalEmailAddressGenerator {
    protected override string Local(INamedPerson person) {
        // Nothing stops two people drawing the same adjective, noun and number.
        return person.Dice.Pick(Adjectives.Values) + person.Dice.Pick(Nouns.Values) + person.Dice.Next(1, 1000);
    }
}
