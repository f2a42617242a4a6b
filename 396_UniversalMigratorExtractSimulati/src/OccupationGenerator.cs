/*
 * Picks an occupation from a fixed table of OccupationNames values, passing each entry's Percent
 * to dice.Pick as its weight, then returns just the name. The 27 shares add to 55.9 rather than
 * 100, so they only set the entries' weights against one another: retail salesperson at 3.6 weighs
 * six times as much as farmer at 0.6.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class OccupationGenerator
{
	// Common occupations, each with an approximate share.
	//
	static readonly (String Occupation, Double Percent)[] Occupations =
	[
		(OccupationNames.Retail_Salesperson, 3.6),
		(OccupationNames.Home_Health_Aide, 3.6),
		(OccupationNames.Fast_Food_Worker, 3.5),
		(OccupationNames.Cashier, 3.3),
		(OccupationNames.Registered_Nurse, 3.2),
		(OccupationNames.General_Manager, 2.9),
		(OccupationNames.Laborer, 2.9),
		(OccupationNames.Customer_Service_Representative, 2.8),
		(OccupationNames.Office_Clerk, 2.6),
		(OccupationNames.Cook, 2.5),
		(OccupationNames.Stocker, 2.4),
		(OccupationNames.Waiter, 2.2),
		(OccupationNames.Janitor, 2.1),
		(OccupationNames.Truck_Driver, 2.0),
		(OccupationNames.Secretary, 1.8),
		(OccupationNames.Software_Developer, 1.7),
		(OccupationNames.Maintenance_Worker, 1.5),
		(OccupationNames.Bookkeeper, 1.5),
		(OccupationNames.Elementary_School_Teacher, 1.4),
		(OccupationNames.Accountant, 1.4),
		(OccupationNames.Nursing_Assistant, 1.4),
		(OccupationNames.Sales_Representative, 1.3),
		(OccupationNames.Security_Guard, 1.1),
		(OccupationNames.Construction_Laborer, 1.0),
		(OccupationNames.Lawyer, 0.8),
		(OccupationNames.Physician, 0.8),
		(OccupationNames.Farmer, 0.6),
	];

	/// <summary>
	/// The chosen tuple is taken apart and only its Occupation string goes back to the caller.
	/// </summary>
	public static String Generate(Dice dice)
	{
		(String occupation, Double percent) = dice.Pick(Occupations, occupation => occupation.Percent);

		return occupation;
	}
}
