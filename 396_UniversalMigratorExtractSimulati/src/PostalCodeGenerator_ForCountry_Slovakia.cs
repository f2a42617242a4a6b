namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Slovak output is three digits, a space, then two digits.
/// </summary>
public class PostalCodeGenerator_ForCountry_Slovakia : PostalCodeGenerator {
    #region Methods

    public override string Generate (Dice dice) {
        return $"{Digits(dice, 3)}{PostalCodeGenerator.Space}{Digits(dice, 2)}";
    }

    #endregion
}
