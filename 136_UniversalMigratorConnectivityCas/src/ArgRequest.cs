/*
 * Builds query filters as immutable records that each turn into name and value pairs through
 * GetArgs, with ArgRequests as the factory that creates them. Filters that carry a value format it
 * through GetStringValue before pairing it with a fixed argument name. And combines several
 * filters into one aggregate, so a caller can pass a single ArgRequest and still send every pair.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// A filter of a query request: yields its query arguments as name and value pairs.
/// </summary>
public abstract record ArgRequest : DisplayRecord
{
	public abstract IEnumerable<(string, string?)> GetArgs();
}

/// <summary>
/// Sends no arguments: the query without a filter.
/// </summary>
internal record NoneArgRequest : ArgRequest
{
	public override IEnumerable<(string, string?)> GetArgs() => [];
}

/// <summary>
/// Sends the arguments of each of its filters, in order.
/// </summary>
internal record AggregateArgRequest : ArgRequest
{
	public required ImmutableArray<ArgRequest> Values { get; init; }

	/// <summary>
	/// SelectMany concatenates lazily in the order of Values, so nested aggregates flatten
	/// recursively and an empty Values yields no pairs.
	/// </summary>
	public override IEnumerable<(string, string?)> GetArgs() => Values.SelectMany(x => x.GetArgs());
}

/// <summary>
/// Sends one pair under a caller-chosen name, for arguments that have no dedicated record.
/// </summary>
public record CustomArgRequest<TValue> : ValueArgRequest<TValue>
{
	public required string Name { get; init; }

	public override IEnumerable<(string, string?)> GetArgs()
	{
		yield return (Name, GetStringValue());
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Clear().Data.AddNameValue(Name, Value);
}

public abstract record ValueArgRequest<TValue> : ArgRequest
{
	public required TValue Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);

	/// <summary>
	/// A null Value gives a null string; otherwise the value's own ToString is used, so a bool true
	/// is sent as "True".
	/// </summary>
	protected virtual string? GetStringValue() => Value?.ToString();
}

internal record CaseIdIsArgRequest : ValueArgRequest<string>
{
	public override IEnumerable<(string, string?)> GetArgs()
	{
		yield return ("case_id__is", GetStringValue());
	}
}

internal record CaseIdInArgRequest : ValueArgRequest<ImmutableArray<string>?>
{
	/// <summary>
	/// Replaces the plain ToString so that the whole id list goes out as one JoinComma string under
	/// a single argument name, with a null array first passed through EmptyIfNull.
	/// </summary>
	protected override string? GetStringValue() => Value.EmptyIfNull().JoinComma();

	public override IEnumerable<(string, string?)> GetArgs()
	{
		yield return ("case_id__in", GetStringValue());
	}
}

internal record FolderIdIsArgRequest : ValueArgRequest<string>
{
	public override IEnumerable<(string, string?)> GetArgs()
	{
		yield return ("folder_id__is", GetStringValue());
	}
}

internal record FolderIdIsNullArgRequest : ValueArgRequest<bool>
{
	public override IEnumerable<(string, string?)> GetArgs()
	{
		yield return ("folder_id__isnull", GetStringValue());
	}
}

internal record SortByArgRequest : ValueArgRequest<string>
{
	public override IEnumerable<(string, string?)> GetArgs()
	{
		yield return ("sort_by", GetStringValue());
	}
}

public static class ArgRequests
{
	/// <summary>
	/// Null filters are dropped and the order of the rest is kept; the array is built once, so
	/// Input is enumerated only here, and an empty Input gives an aggregate that sends nothing.
	/// </summary>
	public static ArgRequest And(params IEnumerable<ArgRequest?> Input)
		=> new AggregateArgRequest
		{
			Values = Input.EmptyIfNull().WhereIsNotNull().ToArray().AsImmutableArray()
		};

	public static ArgRequest CaseId_Is(string Value)
		=> new CaseIdIsArgRequest
		{
			Value = Value
		};

	/// <summary>
	/// Ids are filtered with WhereIsNotBlank and then Distinct drops repeats, keeping first
	/// occurrences, so ["a", "a", "b"] becomes ["a", "b"].
	/// </summary>
	public static ArgRequest CaseId_In(params IEnumerable<string> Value)
		=> new CaseIdInArgRequest
		{
			Value = Value.EmptyIfNull().WhereIsNotBlank().Distinct().ToArray().AsImmutableArray()
		};

	public static ArgRequest FolderId_Is(string Value)
		=> new FolderIdIsArgRequest
		{
			Value = Value
		};

	/// <summary>
	/// A null argument defaults to true, so FolderId_IsNull() filters for items whose folder id is
	/// null.
	/// </summary>
	public static ArgRequest FolderId_IsNull(bool? Value = null)
		=> new FolderIdIsNullArgRequest
		{
			Value = Value ?? true
		};

	public static ArgRequest SortBy_Id() => SortBy("id");

	public static ArgRequest SortBy(string Column)
		=> new SortByArgRequest
		{
			Value = Column
		};

	/// <summary>
	/// One shared instance for every call, which yields no pairs.
	/// </summary>
	public static ArgRequest None { get; } = new NoneArgRequest();
}
