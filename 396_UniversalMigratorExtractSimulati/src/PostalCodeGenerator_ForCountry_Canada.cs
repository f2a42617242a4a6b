namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Canadian format is letter, digit, letter, a space, then digit, letter, digit.
/// </summary>
public class PostalCodeGenerator_ForCountry_Canada : PostalCodeGenerator {
    #region Constants

    private const string Letters = "ABCEGHJKLMNPRSTVWXYZ",
                         First   = "ABCEGHJKLMNPRSTVXY";

    #endregion

    #region Methods

    public override string Generate (Dice dice) {
        // The first letter is drawn from the narrower First set, and every other letter from
        // Letters.
        return $"{Letter(dice, First)}{Digit(dice)}{Letter(dice, Letters)}{PostalCodeGenerator.Space}{Digit(dice)}{Letter(dice, Letters)}{Digit(dice)}";
    }

    #endregion
}
