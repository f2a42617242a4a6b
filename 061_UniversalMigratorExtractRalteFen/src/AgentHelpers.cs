/*
 * Builds prefixed user ids and copies a legacy row's update time, converted to the target time
 * zone, onto a frame.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen;

internal static class AgentHelpers
{
	#region IDs

	internal static string GetUserId(string id)
	{
		return Frame.PrefixId("User", id);
	}

	#endregion

	#region Functions

	/// <summary>
	/// Takes the first non-null legacy value among those given, then applies the single-value
	/// overload.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, Target_TimeZone_Resolved TargetTimeZone, params ILegacyBase?[] Values) where T : Packet, new()
	{
		var Value = Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault();

		return WithMeta(This, Value, TargetTimeZone);
	}

	/// <summary>
	/// The frame is changed only when both the frame and the value are present; the same frame is
	/// returned either way.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, ILegacyBase? Value, Target_TimeZone_Resolved TargetTimeZone) where T : Packet, new()
	{
		var Result = This;

		if (This is not null && Value is not null)
		{
			var ValueSub = Value;

			This.Original.Updated.At = ValueSub.Updated_At.WithTimeZone(TargetTimeZone.Value);
		}

		return Result;
	}

	#endregion
}
