/*
 * Produces an A–Z letter, then another A–Z letter when dice.Roll(2) returns 1 or a digit
 * otherwise, then three digits.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class PostalCodeGenerator_ForCountry_Ghana : PostalCodeGenerator {
    #region Constants

    private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    #endregion

    #region Methods

    public override string Generate (Dice dice) {
        return $"{Letter(dice, Letters)}{(dice.Roll(2) == 1 ? Letter(dice, Letters) : Digit(dice))}{Digits(dice, 3)}";
    }

    #endregion
}
