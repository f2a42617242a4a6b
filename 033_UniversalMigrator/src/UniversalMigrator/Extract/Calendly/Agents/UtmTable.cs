using Support;

namespace UniversalMigrator.Extract.Calendly.Agents;

/// <summary>
/// The custom fields of a calendar entry that carry a routing form submission's UTM parameters and
/// the routing form's name. They are the six built-in definitions that <see cref="StaticDataAgent"/>
/// makes, in its order, so a value's definition id is the id of its definition.
/// </summary>
internal static class UtmTable
{
	public static string UtmCampaign => StringDecoder.LookupText25();

	public static string UtmContent => StringDecoder.LookupText26();

	public static string UtmMedium => StringDecoder.LookupText27();

	public static string UtmSource => StringDecoder.LookupText28();

	public static string UtmTerm => StringDecoder.LookupText29();

	public static string UtmUrl => StringDecoder.LookupText30();
}
