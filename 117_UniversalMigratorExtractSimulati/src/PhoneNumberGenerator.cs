namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     A phone number of the given kind: a three digit area code and a seven
///     digit local number, each picked on its own, so numbers do not
///     cross-check with the address they sit beside.
/// </summary>
public static class PhoneNumberGenerator {
    public static PhoneNumber Create(Dice dice, PhoneKind kind) {
        // Area codes and exchanges never start with 0 or 1.
        var area = dice.Next(200, 1000);
        var exchange = dice.Next(200, 1000);
        var line = dice.Next(10000);
        return new PhoneNumber {
            Kind = kind,
            Number = $"({area}) {exchange}-{line:0000}"
        };
    }
}
