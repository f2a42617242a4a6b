using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

// Helpers the agents call that no part holds. Those on store types are part-local until the store
// (UniversalMigrator.Storage) holds them; other parts call SetId and the ref form of ParseName too.

/// <summary>
/// The store names the agents use beside the store's own.
/// </summary>
internal static class StoreNames
{
	extension(PacketStatus)
	{
		/// <summary>A record whose state the source does not say: the store's default status.</summary>
		public static PacketStatus Unknown => PacketStatus.Active;
	}

	extension(ExpenseActivityPacketKind)
	{
		/// <summary>A hard cost, charged as paid.</summary>
		public static ExpenseActivityPacketKind Charge => ExpenseActivityPacketKind.HardCost;
	}

	extension(TaskEntryPacketStage)
	{
		public static TaskEntryPacketStage InProgress => TaskEntryPacketStage.Incomplete;

		public static TaskEntryPacketStage NotStarted => TaskEntryPacketStage.Incomplete;
	}

	extension(ContactPacketKind)
	{
		/// <summary>A prospective client: neither a person nor a company yet.</summary>
		public static ContactPacketKind Lead => ContactPacketKind.Unknown;
	}

	extension(DocumentContentPacket)
	{
		/// <summary>The cache folder of downloaded attachments and invoices.</summary>
		public static string AttachmentsFolderName => "Attachments";

		/// <summary>The extension of a cached download.</summary>
		public static string CACHE_EXTENSION => ".cache";
	}
}

internal static class FrameSetters
{
	public static Frame<TPacket> SetId<TPacket>(this Frame<TPacket> This, string Id) where TPacket : Packet, new()
	{
		This.Original.Id = Id;
		return This;
	}

	public static Frame<TPacket> SetSubject<TPacket>(this Frame<TPacket> This, string Subject) where TPacket : Packet, ISubject, new()
	{
		This.Original.Subject = Subject;
		return This;
	}

	/// <summary>
	/// Sets the member the expression names, e.g. x => x.Parent.Type, on the frame's packet.
	/// </summary>
	public static Frame<TPacket> SetValue<TPacket, TValue>(this Frame<TPacket> This, Expression<Func<TPacket, TValue>> Member, TValue Value) where TPacket : Packet, new()
	{
		var Body = (MemberExpression)Member.Body;
		var Owner = Expression.Lambda<Func<TPacket, object>>(Expression.Convert(Body.Expression!, typeof(object)), Member.Parameters).Compile()(This.Original);
		((System.Reflection.PropertyInfo)Body.Member).SetValue(Owner, Value);
		return This;
	}
}

internal static class TupleArrayExtensions
{
	/// <summary>
	/// The first valid (id, table) pair, or a pair of empty strings, as PolymorphicIds.FirstValidOrBlank.
	/// </summary>
	public static (string Id, string Type) FirstValidOrBlank(this (string Id, string Type)[] This) => PolymorphicIds.FirstValidOrBlank(This);
}

internal static class GroupingExtensions
{
	public static void Deconstruct<TKey, TElement>(this IGrouping<TKey, TElement> This, out TKey Key, out IEnumerable<TElement> Values)
	{
		Key = This.Key;
		Values = This;
	}
}

/// <summary>
/// A value written out as text in place of a missing name, e.g. an id; a blank value writes "-".
/// </summary>
internal readonly record struct Dash(string? Value)
{
	public static explicit operator Dash(string? Value) => new(Value);

	public static explicit operator Dash(long Value) => new($"{Value}");

	public override string ToString() => Value.IsBlank() ? "-" : Value!;
}

/// <summary>
/// The empty text the agents use for a missing id or kind (it shadows System.StringExtensions
/// in this namespace only for this member).
/// </summary>
internal static class StringExtensions
{
	public static string Zero => string.Empty;
}

/// <summary>
/// The fallback values the agents use for a missing id.
/// </summary>
internal static class Guid_
{
	public static string Empty_String { get; } = Guid.Empty.ToString();
}

internal static class PacketId
{
	/// <summary>A fresh id for a record that comes without one.</summary>
	public static string New() => Guid.CreateVersion7().ToString();
}

/// <summary>
/// The contact type values of the source, upper-cased as the contact agent compares them.
/// </summary>
internal static class ContactOction
{
	public const string Type_Person = "PERSON";
}

internal static class AgentTexts
{
	internal static class PotentialNewClient
	{
		/// <summary>Put after the name of a potential new client in the subject of its matter.</summary>
		public static string MatterSubjectSuffix() => "(Potential New Client)";
	}
}
