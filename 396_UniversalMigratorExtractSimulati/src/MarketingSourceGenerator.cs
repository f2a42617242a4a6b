/*
 * Picks how a client found the firm from a fixed table, passing each entry's Percent to dice.Pick
 * as its weight. The thirteen shares add to exactly 100, so a past client at 20.0 holds one fifth
 * of the total weight.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class MarketingSourceGenerator
{
	static readonly (String Source, Double Percent)[] Sources =
	[
		(MarketingSourceNames.Past_Client, 20.0),
		(MarketingSourceNames.Friend_or_Family, 18.0),
		(MarketingSourceNames.Internet_Search, 16.0),
		(MarketingSourceNames.Another_Lawyer, 10.0),
		(MarketingSourceNames.Firm_Website, 8.0),
		(MarketingSourceNames.Online_Directory, 7.0),
		(MarketingSourceNames.Map_Listing, 5.0),
		(MarketingSourceNames.Social_Media, 5.0),
		(MarketingSourceNames.Doctor_Accountant_or_Agent, 4.0),
		(MarketingSourceNames.Community_Event, 3.0),
		(MarketingSourceNames.Walk_In, 2.0),
		(MarketingSourceNames.Billboard, 1.0),
		(MarketingSourceNames.Radio, 1.0),
	];

	public static String Generate(Dice dice)
	{
		(String source, Double percent) = dice.Pick(Sources, source => source.Percent);

		return source;
	}
}
