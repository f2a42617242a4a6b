/*
 * Turns a template into a code by replacing each '#' with a digit and each '@' with a letter,
 * copying every other character as it stands, so "LV-####" keeps its "LV-" prefix.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class PostalCodeGenerator_ForPattern (string pattern) : PostalCodeGenerator {
    #region Fields

    private readonly string _pattern = pattern;

    #endregion

    #region Methods

    public override string Generate (Dice dice) {
        // An empty template yields an empty string, which is how entries mapped to an empty
        // pattern produce a blank code.
        if (_pattern.Length == 0) {
            return "";
        }
        var characters = new char[_pattern.Length];
        for (var index = 0; index < _pattern.Length; index++) {
            characters [index] = _pattern [index] switch {
                '#' => Digit(dice),
                '@' => Letter(dice),
                var fixedCharacter => fixedCharacter
            };
        }
        return new string(characters);
    }

    #endregion
}
