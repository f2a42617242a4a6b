namespace UniversalMigrator.Extract.Simulation.AI;

public static class EducationGenerator
{
	// The choices and percentages are approximations of the highest educational level
	// that adults attained.
	//
	static readonly (String Level, Double Percent)[] Levels =
	[
		("5 Grade", 9.0),
		("High School", 28.0),
		("Associate's Degree", 19.0),
		("Bachelor's Degree", 9.0),
		("Master's Degree", 22.0),
		("Professional Degree", 9.0),
		("Documentarian", 2.0),
		("Doctorate Degree", 2.0),
	];

	/// <summary>
	/// The percent of each level is handed to the dice as its weight, and only the level text is
	/// returned.
	/// </summary>
	public static String Generate(Dice dice)
	{
		(String level, Double percent) = dice.Pick(Levels, level => level.Percent);

		return level;
	}
}
