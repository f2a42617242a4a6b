// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Data;

/// <summary>
/// The names of the staff absences on the firm calendar: holidays, vacation and sick days.
/// </summary>
public static class StaffCalendarEventRosterNames
{
	public const string Called_In_Sick_On_Separator = nameof(Called_In_Sick_On_Separator);
	public const string Christmas = nameof(Christmas);
	public const string Holiday_Prefix = nameof(Holiday_Prefix);
	public const string Independence_Day = nameof(Independence_Day);
	public const string Indigenous_Peoples_Day = nameof(Indigenous_Peoples_Day);
	public const string Juneteenth = nameof(Juneteenth);
	public const string Labor_Day = nameof(Labor_Day);
	public const string Martin_Luther_King_Jr_Day = nameof(Martin_Luther_King_Jr_Day);
	public const string Memorial_Day = nameof(Memorial_Day);
	public const string New_Years_Day = nameof(New_Years_Day);
	public const string On_Vacation = nameof(On_Vacation);
	public const string Presidents_Day = nameof(Presidents_Day);
	public const string Sick = nameof(Sick);
	public const string Thanksgiving = nameof(Thanksgiving);
	public const string Veterans_Day = nameof(Veterans_Day);
}
