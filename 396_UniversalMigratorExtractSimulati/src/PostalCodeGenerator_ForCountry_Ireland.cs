/*
 * Produces a letter from a 15-letter set, two digits and the shared Space, then four characters,
 * each drawn from those same 15 letters plus the ten digits, 25 symbols in all.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class PostalCodeGenerator_ForCountry_Ireland : PostalCodeGenerator {
    #region Constants

    private const string Letters = "ACDEFHKNPRTVWXY",
                         Symbols = Letters + "0123456789";

    #endregion

    #region Methods

    public override string Generate (Dice dice) {
        return $"{Letter(dice, Letters)}{Digits(dice, 2)}{PostalCodeGenerator.Space}{Letter(dice, Symbols)}{Letter(dice, Symbols)}{Letter(dice, Symbols)}{Letter(dice, Symbols)}";
    }

    #endregion
}
