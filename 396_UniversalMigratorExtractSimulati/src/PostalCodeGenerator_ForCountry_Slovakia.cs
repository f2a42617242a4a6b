namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Slovak output is one letter and two digits, a space, then two digits.
/// </summary>
public class PostalCodeGenerator_ForCountry_Slovakia : PostalCodeGenerator {
    #region Methods

    public override string Generate (Dice dice) {
        return $"{Letter(dice)}{Digits(dice, 2)}{PostalCodeGenerator.Space}{Digits(dice, 2)}";
    }

    #endregion
}
