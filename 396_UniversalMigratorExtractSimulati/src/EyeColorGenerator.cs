namespace UniversalMigrator.Extract.Simulation.AI;

public static class EyeColorGenerator
{
	// The choices and percentages are approximations of human eye color variation by
	// ancestry.
	//
	static readonly (String Color, Double Percent)[] Colors =
	[
		("Brown", 45.0),
		("Blue", 27.0),
		("Hazel", 18.0),
		("Green", 9.0),
		("Red/Violet", 1.0),
		("Heterochromia", 0.5),
	];

	/// <summary>
	/// The percent of each entry is handed to the dice as its weight, and only the color text is
	/// returned.
	/// </summary>
	public static String Generate(Dice dice)
	{
		(String color, Double percent) = dice.Pick(Colors, color => color.Percent);

		return color;
	}
}
