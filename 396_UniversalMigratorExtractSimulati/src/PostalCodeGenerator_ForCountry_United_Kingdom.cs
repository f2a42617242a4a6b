/*
 * Produces an outward part in one of six letter and digit shapes, the shared Space, then an inward
 * part of one digit and two letters from a 19-letter subset.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class PostalCodeGenerator_ForCountry_United_Kingdom : PostalCodeGenerator {
    #region Constants

    private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ",
                         Inward  = "ABDEFGHJLNPRSTUWXYZ";

    #endregion

    #region Methods

    public override string Generate (Dice dice) {
        // dice.Next(6) picks the shape: 0 gives A9, 1 A99, 2 AA9, 3 AA99, 4 A9A, and the discard
        // arm gives AA9A for 5 and for any other value.
        var outward = dice.Next(6) switch {
            0 => $"{Letter(dice, Letters)}{Digit(dice)}",
            1 => $"{Letter(dice, Letters)}{Digits(dice, 2)}",
            2 => $"{Letter(dice, Letters)}{Letter(dice, Letters)}{Digit(dice)}",
            3 => $"{Letter(dice, Letters)}{Letter(dice, Letters)}{Digits(dice, 2)}",
            4 => $"{Letter(dice, Letters)}{Digit(dice)}{Letter(dice, Letters)}",
            _ => $"{Letter(dice, Letters)}{Letter(dice, Letters)}{Digit(dice)}{Letter(dice, Letters)}"
        };
        return $"{outward}{PostalCodeGenerator.Space}{Digit(dice)}{Letter(dice, Inward)}{Letter(dice, Inward)}";
    }

    #endregion
}
