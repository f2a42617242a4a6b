/*
 * Produces one letter from the base class's default Letter draw, followed directly by Digits(dice,
 * 3) with no separator.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class PostalCodeGenerator_ForCountry_Eswatini : PostalCodeGenerator {
    #region Methods

    public override string Generate (Dice dice) {
        return $"{Letter(dice)}{Digits(dice, 3)}";
    }

    #endregion
}
