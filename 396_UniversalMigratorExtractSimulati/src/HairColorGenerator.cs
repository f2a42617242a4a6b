namespace UniversalMigrator.Extract.Simulation.AI;

public static class HairColorGenerator
{
	// The choices and percentages are approximations of the natural colors that people
	// have around the world, before any coloring.
	//
	static readonly (String Color, Double Percent)[] Colors =
	[
		("Brown", 50.0),
		("Blonde", 25.0),
		("Black", 15.0),
		("Red/Violet", 6.0),
		("White", 3.0),
		("White", 1.0),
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
