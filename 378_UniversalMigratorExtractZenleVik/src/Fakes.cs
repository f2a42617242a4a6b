namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Made-up values for records the service leaves without one, e.g. an office without a name.
/// </summary>
internal static class Fakes
{
	public static Bogus.DataSets.Company Company => new Bogus.Faker().Company;
}
