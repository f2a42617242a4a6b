namespace UniversalMigrator.Storage;

/// <summary>
/// Indexed on Id and Type together, because an Id is only unique within its record type.
/// </summary>
[Index(nameof(Id), nameof(Type))]
public class PolymorphicId : FrameIdReferenceBase
{
	/// <summary>
	/// Type names the table or kind of record the Id belongs to, letting one reference point at
	/// different record types.
	/// </summary>
	public string Type { get; set; } = string.Empty;

	//=========================================================================================================================
	#region METHODS



	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
	}

	/// <summary>
	/// Both Id and Type must be present, since an Id without a type cannot be resolved.
	/// </summary>
	public override bool IsValid()
	{
		return base.IsValid() &&
				Type.IsNotBlank();
	}

	#endregion
}

/// <summary>
/// The pair choices of <see cref="PolymorphicIds"/> called on a list of candidate pairs.
/// </summary>
public static class PolymorphicIdsExtensions
{
	/// <inheritdoc cref="PolymorphicIds.FirstValidOrBlank(IEnumerable{ValueTuple{string, string}})"/>
	public static (string Id, string Type) FirstValidOrBlank(this IEnumerable<(string Id, string Type)> Values) => PolymorphicIds.FirstValidOrBlank(Values);
}

public static class PolymorphicIds
{
	/// <summary>
	/// Keeps pairs where both parts are non-blank and drops duplicates, keeping first-seen order.
	/// For example, ("1","User"), ("","User"), ("1","User") gives one entry.
	/// </summary>
	public static List<(string Id, string Type)> AllValid(params IEnumerable<(string Id, string Type)> Values) => 
		Values.Where(x => x.Id.IsNotBlank() && x.Type.IsNotBlank())
			.OfType<(string Id, string Type)>()
			.Distinct()
			.ToList();

	/// <summary>
	/// Never returns an empty list; when nothing is valid it holds a single blank pair, so callers
	/// always have one entry to take.
	/// </summary>
	public static List<(string, string)> AllValidOrBlank(params IEnumerable<(string Id, string Type)> Values)
	{
		var items = AllValid(Values);

		if (items.IsEmpty()) items.Add((string.Empty, string.Empty));

		return items;
	}

	/// <summary>
	/// Returns the first valid pair, or a blank pair when none is valid.
	/// </summary>
	public static (string Id, string Type) FirstValidOrBlank(params IEnumerable<(string Id, string Type)> Values)
	{
		return AllValidOrBlank(Values).FirstOrDefault();
	}

	public static PolymorphicId FromUser(this string Id)
	{
		return PolymorphicIds.From(Id, MigrationDbContextTables.UserPacket);
	}

	public static PolymorphicId FromContact(this string Id)
	{
		return PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket);
	}

	/// <summary>
	/// An invalid pair is never stored partly filled: if either part is blank, both Id and Type
	/// come back empty.
	/// </summary>
	public static PolymorphicId From(string Id, string Type)
	{
		var (ID, TYPE) = PolymorphicIds.FirstValidOrBlank((Id, Type));

		return new PolymorphicId()
		{
			Id = ID,
			Type = TYPE
		};
	}
}

/// <summary>
/// Kind is shown in the debugger display, but validation is the same as for PolymorphicId, so a
/// blank Kind is allowed.
/// </summary>
public class PolymorphicIdKind : PolymorphicId
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(Kind);
	}

	public override bool IsValid()
	{
		return base.IsValid();
	}

	public string Kind { get; set; } = string.Empty;

	/// <summary>
	/// The name that callers at another version give the table of a parent category that is no
	/// chart-of-account category.
	/// </summary>
	public static string CategoryPacket { get; } = nameof(CategoryPacket);
}

/// <summary>
/// Role, like Kind, is optional and is not checked by IsValid.
/// </summary>
public class PolymorphicIdKindRole : PolymorphicIdKind
{
	public PolymorphicIdKindRole()
	{
	}

	/// <summary>
	/// A reference to the record <paramref name="Id"/> of the table or kind <paramref name="Type"/>.
	/// </summary>
	public PolymorphicIdKindRole(string Type, string Id)
	{
		this.Type = Type;
		this.Id = Id;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(Role);
	}

	public override bool IsValid()
	{
		return base.IsValid();
	}

	public string Role { get; set; } = string.Empty;
}

/// <summary>
/// PolymorphicIds.From in the form of an extension, for callers that make a reference from an id they
/// hold (the static form stays plain, so that callers importing PolymorphicIds statically still reach it).
/// </summary>
public static class PolymorphicIdExtensions
{
	public static PolymorphicId From(this string Id, string Type) => PolymorphicIds.From(Id, Type);
}
