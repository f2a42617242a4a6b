/*
 * Defines rate classes that can nest under a parent rate class, plus helpers that build their
 * standard subjects, descriptions and ids.
 */
namespace UniversalMigrator.Storage;

public class RateClassPacket
	: CategoryPacket
	, IParentCategoryPacket<RateClassPacket, RateClassPacketId>
{
	RateClassPacketId IParentCategoryPacket<RateClassPacket, RateClassPacketId>.ParentCategory
	{
		get => ParentRateClass;
		set => ParentRateClass = value;
	}

	public RateClassPacketId ParentRateClass { get; set; } = new();
}

public static class RateClassPackets
{
	public static string IndexSubject(long Index)
		=> $"Unknown Rate {Index}";

	public static string MatterSubject()
		=> "Default Rate";

	public static string DefaultId()
		=> "B55C4453BA2753009758992D0782C71F";

	public static string DefaultSubject()
		=> "Generic $350/Hr";

	public static string CustomDescription()
		=> "TODO This rate class could not be matched against a known Rate or Role.";

	/// <summary>
	/// Equal rates with a different scale give different text: 350m yields "350" and 350.00m yields
	/// "350.00", so their ids and subjects differ.
	/// </summary>
	public static string HourlyId(decimal Rate)
		=> Frame.AggregateId("5068BB28C5CC", $"{Rate}");

	public static string HourlySubject(decimal Rate)
		=> $"${Rate}/Hr";
}
