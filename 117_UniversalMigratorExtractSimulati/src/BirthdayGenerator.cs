/*
 * Picks a birth date giving a random age in whole years on a given day, weighting each candidate
 * by season, weekday and holiday.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class BirthdayGenerator
{
	public static DateTime BornOn(Dice dice, DateTime on, int youngest, int oldest)
	{
		var years = youngest + dice.Next(oldest - youngest + 1);
		var end = on.Date;
		// Start is the day after the date years+1 years back, so every candidate through
		// end.AddYears(-years) is exactly years old on end; that is 365 or 366 days.
		var start = end.AddYears(-years - 1).AddDays(1);
		var count = (end.AddYears(-years) - start).Days + 1;
		var dates = new DateTime[count];
		for (var index = 0; index < count; index++) dates[index] = start.AddDays(index);
		return dice.Pick(dates, Weight);
	}

	private static double Season(DateTime date)
	{
		var angle = 2 * Math.PI * (date.DayOfYear - 260) / 365.0;
		return 1 + 0.12 * Math.Cos(angle);
	}

	private static double Week(DateTime date) => date.DayOfWeek switch
	{
		DayOfWeek.Sunday => 0.72,
		DayOfWeek.Saturday => 0.78,
		_ => 1,
	};

	private static double Holiday(DateTime date) => (date.Month, date.Day, date.DayOfWeek) switch
	{
		(1, 1, _) or (7, 4, _) => 0.6,
		(10, 31, _) => 0.7,
		(12, 24 or 25 or 31, _) => 0.6,
		(11, >= 22 and <= 28, DayOfWeek.Thursday) => 0.6,
		_ => 1,
	};

	/// <summary>
	/// A Sunday January 1 scores about 0.97 × 0.72 × 0.6 ≈ 0.42.
	/// </summary>
	private static double Weight(DateTime date) => Season(date) * Week(date) * Holiday(date);
}
