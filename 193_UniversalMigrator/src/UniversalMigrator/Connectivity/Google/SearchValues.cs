/*
 * Leaf values of a search expression, each rendering itself through GetText. Field names appear
 * verbatim, while string, bool, long and date literals delegate to SearchStrings for quoting and
 * formatting.
 */
namespace UniversalMigrator.Connectivity.Google;

public abstract record SearchValue : SearchText;

public record FieldSearchValue : SearchValue
{
	public required string Name { get; init; }

	public override string GetText()
	{
		return Name;
	}
}

/// <summary>
/// Generic base holding the required literal; each subclass decides only how T is written.
/// </summary>
public abstract record LiteralSearchValue<T> : SearchValue
{
	public required T Value { get; init; }
}

public record StringSearchValue : LiteralSearchValue<string>
{
	public override string GetText()
	{
		return SearchStrings.Quote(Value);
	}
}

public record BoolSearchValue : LiteralSearchValue<bool>
{
	public override string GetText()
	{
		return SearchStrings.Value(Value);
	}
}

public record LongSearchValue : LiteralSearchValue<long>
{
	public override string GetText()
	{
		return SearchStrings.Value(Value);
	}
}

public record DateSearchValue : LiteralSearchValue<DateTimeOffset>
{
	public override string GetText()
	{
		return SearchStrings.Value(Value);
	}
}
