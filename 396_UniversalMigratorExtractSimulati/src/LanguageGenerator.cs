/*
 * Picks the language spoken at home from a fixed table of LanguageNames values, handing each
 * entry's Percent to dice.Pick as its weight; English at 78.0 weighs 390 times as much as Hindi at
 * 0.2.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class LanguageGenerator
{
	// Approximates the languages that U.S. residents speak at home.
	//
	static readonly (String Name, Double Percent)[] Languages =
	[
		(LanguageNames.English, 78.0),
		(LanguageNames.Spanish, 13.2),
		(LanguageNames.Chinese, 1.1),
		(LanguageNames.Tagalog, 0.5),
		(LanguageNames.Vietnamese, 0.5),
		(LanguageNames.Arabic, 0.4),
		(LanguageNames.French, 0.4),
		(LanguageNames.Korean, 0.3),
		(LanguageNames.Russian, 0.3),
		(LanguageNames.German, 0.3),
		(LanguageNames.Haitian_Creole, 0.3),
		(LanguageNames.Portuguese, 0.2),
		(LanguageNames.Hindi, 0.2),
	];

	public static String Generate(Dice dice)
	{
		(String name, Double percent) = dice.Pick(Languages, language => language.Percent);

		return name;
	}
}
