/*
 * Picks a country of birth from a fixed table, giving each entry's Percent to dice.Pick as its
 * weight, so the United States at 86.0 outweighs Mexico at 3.3 about twenty-six times. Every name
 * it can return has an entry in the passport format map, so PassportNumberGenerators.Create
 * accepts it.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class CountryGenerator
{
	// Approximates the countries of birth of U.S. residents.
	//
	static readonly (String Name, Double Percent)[] Countries =
	[
		(CountryNames.United_States, 86.0),
		(CountryNames.Mexico, 3.3),
		(CountryNames.India, 0.8),
		(CountryNames.China, 0.7),
		(CountryNames.Philippines, 0.6),
		(CountryNames.El_Salvador, 0.4),
		(CountryNames.Vietnam, 0.4),
		(CountryNames.Cuba, 0.4),
		(CountryNames.Dominican_Republic, 0.4),
		(CountryNames.Guatemala, 0.3),
		(CountryNames.South_Korea, 0.3),
		(CountryNames.Colombia, 0.3),
		(CountryNames.Canada, 0.2),
		(CountryNames.Honduras, 0.2),
		(CountryNames.Brazil, 0.2),
		(CountryNames.Haiti, 0.2),
		(CountryNames.Jamaica, 0.2),
		(CountryNames.United_Kingdom, 0.2),
		(CountryNames.Venezuela, 0.2),
		(CountryNames.Germany, 0.2),
		(CountryNames.Nigeria, 0.2),
		(CountryNames.Ukraine, 0.1),
		(CountryNames.Poland, 0.1),
		(CountryNames.Japan, 0.1),
		(CountryNames.Pakistan, 0.1),
		(CountryNames.Italy, 0.1),
	];

	public static String Generate(Dice dice)
	{
		(String name, Double percent) = dice.Pick(Countries, country => country.Percent);

		return name;
	}
}
