namespace UniversalMigrator.Extract.Tornedex;

internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// The id given where a row leaves one out.
	/// </summary>
	protected const string UnknownId = "";

	/// <summary>
	/// The text given where a row leaves one out.
	/// </summary>
	protected const string UnknownString = "";
}

/// <summary>
/// The values the agents give where a row leaves one out.
/// </summary>
internal static class Defaults
{
	public static string String => string.Empty;
}

internal static class Constants
{
	/// <summary>
	/// The id given where a row leaves one out.
	/// </summary>
	public static string None => string.Empty;
}

internal static class MigrationUserStringService
{
	/// <summary>
	/// The id given to a team, team member or task whose row leaves it out, so such rows share one
	/// id as the other agents' missing ids do.
	/// </summary>
	public static string Generated => string.Empty;
}

internal static class Localized
{
	/// <summary>
	/// The name of the option set of a matter's status reason, whose choices are the matter stages.
	/// </summary>
	public static string MatterStage => $"{UniversalMigrator.Connectivity.Tornedex.EndpointTables.Matter}_statuscode";
}

/// <summary>
/// The kinds of record a communication is linked to; each kind gives one link id per communication.
/// </summary>
internal static class CommunicationRelatedMapTypes
{
	public static string ContactPacket => MigrationDbContextTables.ContactPacket;

	public static string MatterPacket => MigrationDbContextTables.MatterPacket;
}

internal static class AgentExtensions
{
	/// <summary>
	/// The value, or the exception Error makes when it is null.
	/// </summary>
	public static T OrThrow<T>(this T? This, Func<Exception> Error) where T : class => This ?? throw Error();
}
