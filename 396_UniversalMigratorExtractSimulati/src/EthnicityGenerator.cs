namespace UniversalMigrator.Extract.Simulation.AI;

public static class EthnicityGenerator
{
	// The choices and percentages are approximations of the U.S. population.
	// Hispanic represents all Hispanic and Latino residents, regardless of race.
	//
	static readonly (String Ethnicity, Double Percent)[] Ethnicities =
	[
		("White", 58.0),
		("Hispanic", 19.0),
		("Black", 14.0),
		("Asian", 6.0),
		("Mixed", 3.0),
		("American Indian", 1.0),
		("Hawaiian", 0.3),
	];

	/// <summary>
	/// The percent of each entry is handed to the dice as its weight, and only the ethnicity text
	/// is returned.
	/// </summary>
	public static String Generate(Dice dice)
	{
		(String ethnicity, Double percent) = dice.Pick(Ethnicities, ethnicity => ethnicity.Percent);

		return ethnicity;
	}
}
