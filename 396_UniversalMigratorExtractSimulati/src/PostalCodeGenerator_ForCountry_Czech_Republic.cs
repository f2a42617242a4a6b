/*
 * Produces a code from dice.Next(1, 8), then two digits, the shared Space, and two more digits.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class PostalCodeGenerator_ForCountry_Czech_Republic : PostalCodeGenerator {
    #region Methods

    public override string Generate (Dice dice) {
        return $"{dice.Next(1, 8)}{Digits(dice, 2)}{PostalCodeGenerator.Space}{Digits(dice, 2)}";
    }

    #endregion
}
