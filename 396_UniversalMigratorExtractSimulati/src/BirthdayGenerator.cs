/*
 * Draws a birth date that makes someone a chosen age on a given day. The age comes first, from
 * youngest to oldest through dice.Next. Then the dates that give that age go to dice.Pick,
 * weighted by Weight, the product of the season, weekday and holiday factors.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class BirthdayGenerator
{
	public static DateTime BornOn(Dice dice, DateTime on, Int32 youngest, Int32 oldest)
	{
		Int32 age = youngest + dice.Next(oldest - youngest + 1);

		DateTime today = on.Date;
		// For today 2024-03-10 and age 30, the candidates run from 1993-03-11 to 1994-03-10, which
		// is 365 dates, and each one makes the person exactly 30 on today.
		DateTime first = today.AddYears(-age - 1).AddDays(1);

		Int32 days = (today.AddYears(-age) - first).Days + 1;

		DateTime[] candidates = new DateTime[days];

		for (Int32 i = 0; i < days; i++)
		{
			candidates[i] = first.AddDays(i);
		}

		return dice.Pick(candidates, Weight);
	}

	static Double Season(DateTime date)
	{
		Double days = 2 * Math.PI * (date.DayOfYear - 260) / 365;

		return 1.0 + 0.12 * Math.Cos(days);
	}

	static Double Week(DateTime date)
	{
		return date.DayOfWeek switch
		{
			DayOfWeek.Sunday => 0.72,
			DayOfWeek.Saturday => 0.78,
			_ => 1.00,
		};
	}

	static Double Holiday(DateTime date)
	{
		// New Year's Day, Independence Day, Halloween, then the days around Christmas.
		//
		if (date is { Month: 1, Day: 1 }) return 0.60;
		if (date is { Month: 7, Day: 4 }) return 0.60;
		if (date is { Month: 10, Day: 31 }) return 0.70;

		if (date.Month == 12 && date.Day is 24 or 25 or 31) return 0.60;

		// And Thanksgiving is the fourth Thursday of November.
		//
		if (date.Month == 11 && date.DayOfWeek == DayOfWeek.Thursday && date.Day is >= 22 and <= 28) return 0.60;

		return 1.00;
	}

	static Double Weight(DateTime date)
	{
		return Season(date) * Week(date) * Holiday(date);
	}
}
