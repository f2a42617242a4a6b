using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// Whether the option is switched on; a missing option is off.
	/// </summary>
	protected static bool IncludeOption(IFlagOption? Option) => Option.IsEnabled(false);

	/// <summary>
	/// The frame of the packet that the factory makes.
	/// </summary>
	protected static Frame<TPacket> Create<TPacket>(Func<TPacket> Factory) where TPacket : Packet, new() => new() { Original = Factory() };

	/// <summary>
	/// The id of a user, for the frame extensions.
	/// </summary>
	internal static string UserIdOf(long? Id) => GetUserId(Id);
}

internal static class AgentExtensions
{
	/// <summary>
	/// Writes the source record's creation and update stamps onto the frame, in the target time
	/// zone, with the users who made them; a record without stamps leaves the frame as it is.
	/// </summary>
	public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, object? Input, Target_TimeZone_Resolved TargetTimeZone) where TPacket : Packet, new()
	{
		if (Input is LegacyBase Record)
		{
			This.Original.Created.At = Record.Created_At.WithTimeZone(TargetTimeZone.Value);
			This.Original.Created.By = PolymorphicIds.FromUser(Agent<object, Include_Any>.UserIdOf(Record.Created_By_Id));
			This.Original.Updated.At = Record.Updated_At.WithTimeZone(TargetTimeZone.Value);
			This.Original.Updated.By = PolymorphicIds.FromUser(Agent<object, Include_Any>.UserIdOf(Record.Updated_By_Id));
		}

		return This;
	}
}
