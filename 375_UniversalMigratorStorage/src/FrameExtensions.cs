using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using UniversalMigrator.Data;
using static System.StringExtensions_NullAndEmpty;

namespace UniversalMigrator.Storage;
public static class FrameExtensions
{
	/// <summary>
	/// The values joined into one id, as Frame.AggregateId does.
	/// </summary>
	public static string AggregateId(this IEnumerable<string> Values) => Frame.AggregateId(Values);

	/// <summary>
	/// The prefix joined to the id, as Frame.PrefixId does (a blank id gives None).
	/// </summary>
	public static string PrefixId(this string Prefix, long? Id, params string[] Additional) => Frame.PrefixId(Prefix, Id, Additional);

	/// <inheritdoc cref="PrefixId(string, long?, string[])"/>
	public static string PrefixId(this string Prefix, string Id, params string[] Additional) => Frame.PrefixId(Prefix, Id, Additional);

	[return: NotNullIfNotNull(nameof(This))]
	public static T WithStatus<T>(this T This, Exception Input = default) where T : Frame
	{
		if (This is not null)
			This.Error.SetOrClear(Input);
		return This;
	}

	[return: NotNullIfNotNull(nameof(This))]
	public static Frame<TPacket> Create<TPacket>(this Frame<TPacket> This) where TPacket : Packet, new()
	{
		if (This is not null)
		{
			This.TakeFrameId();
			// Final is a deep copy of Original made by a JSON round trip, and the hash comes from
			// that same JSON, so equal originals hash alike.
			string json = StaticJsonSerializer<FrameHashJsonSerializer>.Instance.Serialize(This.Original);
			// If deserialization returns null, the existing Final is kept.
			This.Final = StaticJsonSerializer<FrameHashJsonSerializer>.Instance.Deserialize<TPacket>(json) ?? This.Final;
			// The frame id is taken from the original packet, so duplicate detection works on
			// packet ids.
			This.Id = This.Original_Get().Id;
            This.Hash = Frame.GetHash(json);
		}
		return This;
	}

	/// <summary>
	/// A frame made of the packet alone (no source), then created as a frame is; a null packet gives
	/// null. A call that fits both (a target-typed new) takes the frame's Create.
	/// </summary>
	[return: NotNullIfNotNull(nameof(This))]
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static Frame<TPacket>? Create<TPacket>(this TPacket? This) where TPacket : Packet, new()
		=> This is null ? null : new Frame<TPacket> { Original = This }.Create();

	/// <summary>
	/// As Create, but an invalid or null packet gives null.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static Frame<TPacket>? CreateIfValid<TPacket>(this TPacket? This) where TPacket : Packet, new()
		=> This is null ? null : new Frame<TPacket> { Original = This }.CreateIfValid();

	/// <summary>
	/// Invalid or null frames are dropped, and the list is materialised at once so each Create runs
	/// exactly once.
	/// </summary>
	public static IEnumerable<Frame<TPacket>> CreateIfValid<TPacket>(this IEnumerable<Frame<TPacket>> This) where TPacket : Packet, new() => This.EmptyIfNull().Select(x => x.CreateIfValid()).WhereIsNotNull().ToList();

	public static Frame<TPacket> CreateIfValid<TPacket>(this Frame<TPacket> This) where TPacket : Packet, new()
	{
		Frame<TPacket> r = default;
		if (This is not null)
		{
			Frame<TPacket> f = This;
			f.TakeFrameId();
			// A new frame is built, so Hash, Id and Final are recomputed; Error and Task are not
			// copied and start fresh.
			if (f.Original.IsValid())
				r = new Frame<TPacket>()
				{
					Row = f.Row,
					Comment = f.Comment,
					Result = f.Result,
					Action = f.Action,
					History = f.History,
					Original = f.Original,
					Source = f.Source,
				}.Create();
		}
		return r;
	}

	/// <summary>
	/// A frame given its id itself (a frame that carries its packet's members, as callers at another
	/// version write it) hands the id to a packet that has none, before the frame is created.
	/// </summary>
	private static void TakeFrameId<TPacket>(this Frame<TPacket> This) where TPacket : Packet, new()
	{
		if (This.Original is { } Original && Original.Id.IsBlank() && This.Id.IsNotBlank())
			Original.Id = This.Id;
	}

	[Pure]
	public static IAsyncEnumerable<TInput> IgnoreDuplicates<TInput>(this IAsyncEnumerable<TInput> This, Action<TInput> DuplicateFound = default) where TInput : Frame
		=> This.IgnoreDuplicates(x => true, x => x.GetType(), DuplicateFound);

	[Pure]
	public static IAsyncEnumerable<TInput> IgnoreDuplicates<TInput>(this IAsyncEnumerable<TInput> This, IReadOnlyDictionary<Type, bool> TypesToIgnore, Action<TInput> DuplicateFound = default) where TInput : Frame
		=> This.IgnoreDuplicates(Item =>
		{
			bool r = false;
			Type t = Item.GetType();
			if (TypesToIgnore.TryGetValue(t, out var b) && b)
				r = true;
			return r;
		}, x => x.GetType(), DuplicateFound);

	public static IAsyncEnumerable<TInput> IgnoreDuplicatesByType<TInput, TType>(this IAsyncEnumerable<TInput> This, Action<TInput> DuplicateFound = default) where TInput : Frame
		=> This.IgnoreDuplicates(x => x is TType, x => x.GetType(), DuplicateFound);

	/// <summary>
	/// Ids are tracked per group key, so equal ids under different groups are all yielded; the
	/// first occurrence wins and later ones go to DuplicateFound.
	/// </summary>
	[Pure]
	public static async IAsyncEnumerable<TInput> IgnoreDuplicates<TInput, TGroup>(this IAsyncEnumerable<TInput> This, Func<TInput, bool> ShouldItemIgnoreDuplicates, Func<TInput, TGroup> GroupKey, Action<TInput> DuplicateFound = default) where TInput : Frame
	{
		// Every id seen is kept until the stream ends, so memory grows with the number of distinct
		// ids.
		Dictionary<TGroup, HashSet<string>> d = [];
		await foreach (TInput item in This.DefaultAwait())
		{
			bool e = true;
			if (ShouldItemIgnoreDuplicates(item))
			{
				TGroup t = GroupKey(item);
				if (!d.TryGetValue(t, out var l))
				{
					l = [];
					d[t] = l;
				}
				e = l.Add(item.Id);
			}
			if (e)
				yield return item;
			else
				DuplicateFound?.Invoke(item);
		}
	}

	public static FrameHistory Start(this FrameHistory This, DateTimeOffset? Now = default)
	{
		FrameHistory h = This;
		// Now is taken when no time is given; the same instance is returned for chaining.
		This.Updated.At = Now ?? DateTimeOffset.Now;
		return h;
	}

	public static Frame<TPacket> LogException<TPacket>(this Frame<TPacket> This, Exception ex) where TPacket : Packet, new()
	{
		Frame<TPacket> r = This;
		WithStatus(This, ex);
		return r;
	}

	public static Frame<ErrorPacket> WithException(this Frame<ErrorPacket> This, Exception ex)
	{
		Frame<ErrorPacket> r = This;
		// Every error packet gets an id even when ex is null, since ids must not be blank.
		if (This.Original.Id.IsBlank())
			This.Original.Id = Frame.RandomId();
		if (ex is not null)
		{
			// Each field is filled only when it is blank, so values set by the Create callback
			// win.
			if (This.Original.Kind.IsBlank())
				This.Original.Kind = ex.GetType().GetFriendlyNameFull();
			if (This.Original.ReferenceCode.IsBlank())
			{
				if (ex is FrameException x)
					This.Original.ReferenceCode = x.Code;
			}
			if (This.Original.Subject.IsBlank())
				This.Original.Subject = ex.Message.Coalesce();
			if (This.Original.Description.IsBlank())
				This.Original.Description = ex.StackTrace.Coalesce();
			if (!This.Original.Created.At.HasValue)
				This.Original.Created.At = DateTimeOffset.Now;
		}
		return r;
	}
}
