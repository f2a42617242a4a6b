/*
 * Gives extractor agents shared helpers. Source ids become prefixed frame ids, an active flag maps
 * to packet status, and content is serialized with the default configured JSON serializer.
 * Extension methods copy created and updated metadata onto a frame's original packet. Subclasses
 * must set TargetTimeZone when they are initialized.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal abstract class Agent<TData, TOptions>
	: QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
{
	public required Target_TimeZone_Resolved TargetTimeZone
	{
		protected get;
		init;
	}

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	protected static PacketStatus GetPacketStatus(bool IsActive) => IsActive
		?
		PacketStatus.Active
		:
		PacketStatus.Archived;

	/// <summary>
	/// A null Id interpolates to an empty string, so the prefix is applied to an empty id and the
	/// call does not throw.
	/// </summary>
	protected static string ClientContactId(long? Id) => Frame.PrefixId(a.z.kt(), $"{Id}");

	protected static string ContactContactId(long? Id) => Frame.PrefixId(a.z.ku(), $"{Id}");

	/// <summary>
	/// The client contact id of a contact link that carries a matter, under the client contacts'
	/// prefix, so the link's parent stands among the client contacts.
	/// </summary>
	protected static string ClientContactId_FromProject(string Id) => Frame.PrefixId(a.z.kt(), Id);

	/// <summary>
	/// Only positive ids are prefixed. For example, 5 gives a prefixed "5", while 0, a negative id
	/// or null all give the same a.z.kv() value.
	/// </summary>
	protected static string ClientCategory1Id(long? Id) => Id is > 0
		?
		Frame.PrefixId(a.z.kw(), $"{Id}")
		:
		a.z.kv();

	protected static string ClientCategory2Id(long? Id) => Id is > 0
		?
		Frame.PrefixId(a.z.kx(), $"{Id}")
		:
		a.z.kv();
}

internal static class AgentHelpers
{
	public static string ZeroIsBlank(this string This)
	{
		var Result = This;

		// Only an exact match on this value is replaced, and it is replaced with the same a.z.kv()
		// value that the category helpers use as their fallback. Any other string is returned
		// unchanged.
		if (Result == a.z.ky())
			Result = a.z.kv();

		return Result;
	}

	/// <summary>
	/// The first non-null entry wins, so earlier arguments take precedence. A null or all-null
	/// array passes null on, and then no metadata is written.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, params IUpdatedAt?[] Values)
		where T : Packet, new() => This.WithMeta
			(
				Value
					:
					Values
						.EmptyIfNull()
						.WhereIsNotNull()
						.FirstOrDefault());

	public static Frame<T> WithMeta<T>(this Frame<T> This, IUpdatedAt? Value)
		where T : Packet, new()
	{
		var Result = This;

		switch (This, Value)
		{
			// Updated metadata is written for any non-null value. Created metadata is written only
			// when the value also implements ICreatedAt. Both change This.Original in place, and
			// the same frame is returned.
			case (not null, not null):
				var UpdatedValue = Value;
				This.Original.Updated.By = $"{UpdatedValue.LastUpdatedBy}".FromUser();
				This.Original.Updated.At = UpdatedValue.LastUpdatedDate;
				break;
		}

		switch (This, Value)
		{
			case (not null, ICreatedAt CreatedValue):
				This.Original.Created.By = $"{CreatedValue.CreatedBy}".FromUser();
				This.Original.Created.At = CreatedValue.CreatedDate;
				break;
		}

		return Result;
	}
}
