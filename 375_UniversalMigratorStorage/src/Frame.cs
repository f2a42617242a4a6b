using System.Buffers.Text;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using System.Text;
using static System.Math2;

namespace UniversalMigrator.Storage;

public abstract class Frame : DisplayClass, System.Data.IHasId<string>, System.Data.IHasId
{
	public string Id { get; set; } = None;

	public string Comment { get; set; } = FrameComments.Default;

	public string Hash { get; set; } = None;

	/// <summary>
	/// The path within its source of the input that the frame was read from, where the agent names
	/// one (a file under the folders it was found in). It travels with the frame and is not stored.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
	public string InputName { get; set; } = None;

	public abstract Packet Final_Get();

	public abstract Packet Original_Get();

	public long Row { get; set; }

	[Required]
	public FrameAction Action { get; set; } = new();

	[Required]
	public FrameSource Source { get; set; } = new();

	[Required]
	public FrameResult Result { get; set; } = new();

	/// <summary>
	/// Last error.
	/// </summary>
	[Required]
	public FrameError Error { get; set; } = new();

	[Required]
	public FrameTask Task { get; set; } = new();

	[Required]
	public FrameHistory History { get; set; } = new();

    public static string Separator { get; } = Data.SeparatorComma;

	/// <summary>
	/// Opens a section of a name or reference code (an edition's name after the document's), which
	/// <see cref="SubsectionDelimiter"/> closes.
	/// </summary>
	public static string SectionDelimiter { get; } = " (";

	public static string SubsectionDelimiter { get; } = ")";

	/// <summary>
	/// The id a query gives where it finds nothing: blank, so callers drop it with WhereIsNotBlank.
	/// </summary>
	public static string QueryWhereNotFoundResultNone => None;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		DisplayBuilder x = base.GetDebuggerDisplayBuilder(Builder);
		// The result id is shown after a double colon only when it is not blank.
		return x.Id.Add(Id).If(Result.Id.IsNotBlank(), Then => Then.Postfix.Add(Data.DoubleColon + Result.Id));
	}

	public static string AggregateId<TKey, TValue>(IEnumerable<KeyValuePair<string, string>> Values) => AggregateId(Values.SelectMany(x => new[] { x.Key, x.Value }, (x, y) => y).ToArray());

	public static string PrefixId(string Prefix, long? Id, params string[] Additional) => PrefixId(Prefix, $"{Id}", Additional);

	/// <summary>
	/// The id prefixed with the name of the packet type that it is made for, so equal numbers of
	/// different kinds of records give different ids.
	/// </summary>
	public static string PrefixId<TPacket>(long? Id, params string[] Additional) where TPacket : Packet => PrefixId(typeof(TPacket).Name, Id, Additional);

	/// <summary>
	/// The prefix of the ids that the program makes itself, which keeps them apart from the ids that a
	/// source gives.
	/// </summary>
	public static string InternalPrefix { get; } = nameof(InternalPrefix);

	/// <summary>
	/// A new id that the program makes itself, for a record whose source gives none: unique on each
	/// call, under <see cref="InternalPrefix"/>.
	/// </summary>
	public static string NewId() => AggregateId(InternalPrefix, Guid.NewGuid().ToString("N"));

	/// <summary>
	/// A new frame whose packet is empty, for callers that fill its fields afterwards.
	/// </summary>
	public static Frame<TPacket> CreateEmpty<TPacket>() where TPacket : Packet, new() => new();

	/// <summary>
	/// Stops a conversion where a value that the record needs is missing: it throws, and being typed
	/// as text it stands where the value would (<c>Input.Id ?? Frame.Trap()</c>).
	/// </summary>
	public static string Trap() => throw new System.Data.DataException("A value that the record needs is missing.");

	/// <summary>
	/// A blank Id gives None rather than an id made of the prefix alone.
	/// </summary>
	public static string PrefixId(string Prefix, string Id, params string[] Additional)
	{
		string s = None;
		if (Id.IsNotBlank())
		{
			List<string> l = [ Prefix, Id ];
			l.Add(Additional);
			s = AggregateId(l);
		}
		return s;
	}

	/// <summary>
	/// Slashes become hyphens so the hash can sit inside ids and keys; equal inputs always give
	/// equal hashes.
	/// </summary>
	public static string GetHash(params string[] Values)
	{
		string aggregate = AggregateId(Values);
		return Base64Encoding.EncodeBytesAsString(SHA256.HashData(Encoding.UTF8.GetBytes(aggregate))).Replace('/', '-');
	}

	private static ulong RandomId_Next;
	/// <summary>
	/// A process-wide counter, incremented atomically, keeps ids unique when several are made
	/// within the same timestamp.
	/// </summary>
	public static string RandomId()
	{
		DateTimeOffset now = DateTimeOffset.Now;
		string random = Base64Url.EncodeToString(BitConverter.GetBytes(Interlocked.Increment(ref RandomId_Next)));
		return AggregateId(now.Format().AsIso8601(), random);
	}
	public static string RandomId_Old()
	{
		DateTimeOffset now = DateTimeOffset.Now;
		string random = Base64Encoding.EncodeBytesAsString(RandomNumberGenerator.GetBytes(128));
		return AggregateId(now.Format().AsIso8601(), random);
	}

	/// <summary>
	/// The hash is prefixed with FromHash_0 so hashed ids stay apart from prefixed and random ids.
	/// </summary>
	public static string HashId(params string[] Values)
	{
		string hash = GetHash(Values);
		return AggregateId(FromHash_0, hash);
	}

	/// <summary>
	/// The text that a member left blank on purpose holds.
	/// </summary>
	public static string EmptyText => string.Empty;

	public static string AggregateId(params string[] Values) => AggregateIdInternal(Values);

	public static string AggregateId(IEnumerable<string> Values) => AggregateIdInternal(Values);

	public static string AggregateId(bool? Include_Blank, params string[] Values) => AggregateIdInternal(Values, Include_Blank);

	public static string AggregateId(bool? Include_Blank, IEnumerable<string> Values) => AggregateIdInternal(Values, Include_Blank);

	/// <summary>
	/// The values joined by hyphens into a stem that a file can be named with: the characters that a
	/// file name may not hold become hyphens, and blank values are left out.
	/// </summary>
	public static string AggregateStem(IEnumerable<string> Values)
	{
		var Invalid = System.IO.Path.GetInvalidFileNameChars();
		return string.Join("-", Values.WhereIsNotBlank().Select(x => new string([.. x.Select(y => Invalid.Contains(y) ? '-' : y)])));
	}

	/// <summary>
	/// A new packet with each setter applied to it, created as a frame (see FrameExtensions.Create);
	/// null when <paramref name="Include"/> is false.
	/// </summary>
	public static Frame<TPacket>? Create<TPacket>(bool Include, params Action<TPacket>[] Setters) where TPacket : Packet, new()
	{
		if (!Include)
			return null;

		var Packet = new TPacket();
		foreach (var Setter in Setters)
			Setter(Packet);
		return Packet.Create();
	}

	// The suffixes that set a contact's numbers and billing address apart under its id; their text is not
	// in this repository, so each gives its own name.
	public const string PrimaryPhoneSuffix = nameof(PrimaryPhoneSuffix);
	public const string HomePhoneSuffix = nameof(HomePhoneSuffix);
	public const string CellPhoneSuffix = nameof(CellPhoneSuffix);
	public const string FaxPhoneSuffix = nameof(FaxPhoneSuffix);
	public const string BillingAddressSuffix = nameof(BillingAddressSuffix);

	/// <summary>
	/// A new frame with the setter applied to it, then created (see FrameExtensions.Create).
	/// </summary>
	public static Frame<TPacket> Create<TPacket>(Action<Frame<TPacket>> Setter) where TPacket : Packet, new()
	{
		var Frame = new Frame<TPacket>();
		Setter(Frame);
		return Frame.Create();
	}

	/// <summary>
	/// The value that an id part or a kind takes where the source leaves it undetermined; its text
	/// is not in this repository, so it gives its own name.
	/// </summary>
	public static string IndeterminateValue { get; } = nameof(IndeterminateValue);

	/// <summary>
	/// A frame of the packet, created (see FrameExtensions.Create).
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static Frame<TPacket> Create<TPacket>(TPacket Packet) where TPacket : Packet, new() => Packet.Create()!;

	/// <summary>
	/// A frame of the packet, created when the packet is valid, else null (see FrameExtensions.CreateIfValid).
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static Frame<TPacket>? CreateIfValid<TPacket>(TPacket Packet) where TPacket : Packet, new() => Packet.CreateIfValid();

	/// <summary>
	/// A new packet with the setter applied to it, created as a frame (see FrameExtensions.Create).
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static Frame<TPacket> Create<TPacket>(Action<TPacket> Setter) where TPacket : Packet, new()
	{
		var Packet = new TPacket();
		Setter(Packet);
		return Packet.Create()!;
	}

	/// <summary>
	/// Null values become None first; by default blanks are kept as Data.SpacePeriod so positions
	/// survive, e.g. ("a", "", "b") keeps three parts, while Include_Blank false drops them and
	/// gives two.
	/// </summary>
	private static string AggregateIdInternal(IEnumerable<string> Values, bool? Include_Blank = default)
	{
		bool ib = Include_Blank ?? true;
		List<string> l = Values.EmptyIfNull().Select(x => new { x, v = x ?? None }).Select(a => a.v).ToList();
		if (ib) l = l.Select(x => new { x, v = new[] { x, Data.SpacePeriod }.WhereIsNotBlank().Coalesce() }).Select(a => a.v).ToList();
		else l = l.WhereIsNotBlank().ToList();
		return l.Join(Separator);
	}

	/// <summary>
	/// The parent id and type are set after Create runs, so they override anything the callback
	/// sets.
	/// </summary>
	public static IEnumerable<Frame<ErrorPacket>> FromExceptions(Exception Input, string ParentId, string ParentType, Action<Frame<ErrorPacket>> Create = default)
	{
		return FromExceptions(Input, x =>
		{
			Create?.Invoke(x);
			x.Original.Parent = PolymorphicIds.From(ParentId, ParentType);
		});
	}

	/// <summary>
	/// Convert an exception to a frame. This method will return consume the inner exception(s).
	/// </summary>
	public static IEnumerable<Frame<ErrorPacket>> FromExceptions(Exception Input, Action<Frame<ErrorPacket>> Create = default)
	{
		// The outer exception comes before its inner ones, depth first; a null input yields
		// nothing.
		if (Input is not null)
		{
			yield return FromException(Input, Create);
			foreach (var x in FromInnerExceptions(Input, Create))
				yield return x;
		}
	}

	/// <summary>
	/// Convert an exception to a frame. This method will return consume the inner exception(s).
	/// </summary>
	public static IEnumerable<Frame<ErrorPacket>> FromInnerExceptions(Exception Input, Action<Frame<ErrorPacket>> Create = default)
	{
		// An AggregateException contributes all its inner exceptions; any other exception
		// contributes at most its single InnerException.
		var ie = Enumerable.Empty<Exception>();
		{
			if (Input is AggregateException x)
				ie = x.InnerExceptions;
			else if (Input?.InnerException is Exception x2)
				ie = [x2];
		}
		foreach (var ex in ie)
			foreach (Frame<ErrorPacket> y in FromExceptions([ex], Create))
				yield return y;
	}

	/// <summary>
	/// Convert exceptions to frames. This method will return consume the inner exception(s).
	/// </summary>
	public static IEnumerable<Frame<ErrorPacket>> FromExceptions(IEnumerable<Exception> Input, Action<Frame<ErrorPacket>> Create = default)
	{
		foreach (var Exception in Input.EmptyIfNull())
		{
			// A null entry yields no frame but is still passed on, and FromInnerExceptions then
			// yields nothing for it.
			if (Exception is not null)
				yield return FromException(Exception, Create);
			foreach (Frame<ErrorPacket> y in FromInnerExceptions(Exception, Create))
				yield return y;
		}
	}

	public static Frame<ErrorPacket> FromException(Exception ex, Action<Frame<ErrorPacket>> Create = default)
	{
		Frame<ErrorPacket> f = new();
		// The callback runs before WithException, so fields it fills are not overwritten from the
		// exception.
		if (Create is not null)
			Create(f);
		return f.WithException(ex).Create();
	}
}
