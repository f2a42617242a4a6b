/*
 * Factory methods that build Google Drive search criteria as trees of immutable records. Fields
 * and literals become SearchValue leaves, each comparison wraps a Left and a Right value, and And,
 * Or and Not nodes combine criteria. Callers compose them, for example
 * AllAreTrue(ParentId_Equals(id), IsNot(MimeType_IsFolder())). The choice of leaf record decides
 * how each value is written as query text.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Google;

public static class SearchBuilder
{
	/// <summary>
	/// Shared literal instances are created once, when the class initializes. They can be reused
	/// across queries because their properties are init-only.
	/// </summary>
	public static SearchValue True { get; } = LiteralValue(true);
	public static SearchValue False { get; } = LiteralValue(false);

	/// <summary>
	/// Field names as written in Drive query syntax. A FieldSearchValue emits its name unquoted,
	/// unlike string literals, which StringSearchValue quotes.
	/// </summary>
	public static SearchValue Name { get; } = FieldValue("name");
	public static SearchValue FullText { get; } = FieldValue("fullText");
	public static SearchValue MimeType { get; } = FieldValue("mimeType");
	public static SearchValue ModifiedTime { get; } = FieldValue("modifiedTime");
	public static SearchValue CreatedTime { get; } = FieldValue("createdTime");
	public static SearchValue ViewedByMeTime { get; } = FieldValue("viewedByMeTime");
	public static SearchValue Trashed { get; } = FieldValue("trashed");
	public static SearchValue Starred { get; } = FieldValue("starred");
	public static SearchValue Owners { get; } = FieldValue("owners");
	public static SearchValue Readers { get; } = FieldValue("readers");
	public static SearchValue Writers { get; } = FieldValue("writers");
	public static SearchValue Parents { get; } = FieldValue("parents");
	public static SearchValue SharedWithMe { get; } = FieldValue("sharedWithMe");
	public static SearchValue Properties { get; } = FieldValue("properties");
	public static SearchValue AppProperties { get; } = FieldValue("appProperties");
	public static SearchValue Visibility { get; } = FieldValue("visibility");
	/// <summary>
	/// Nested field path; FieldValue passes dotted names through unchanged.
	/// </summary>
	public static SearchValue ShortcutTargetId { get; } = FieldValue("shortcutDetails.targetId");

	/// <summary>
	/// The params collection is copied into an ImmutableArray, so later changes to the caller's
	/// collection don't alter the criteria. An empty input yields an And node with no values.
	/// </summary>
	public static SearchCriteria AllAreTrue(params IEnumerable<SearchCriteria> Input)
	{
		return new AndSearchCriteria
		{
			Values = Input.ToArray().ToImmutableArray()
		};
	}

	/// <summary>
	/// Copies the input the same way as AllAreTrue, but builds an Or node.
	/// </summary>
	public static SearchCriteria AnyAreTrue(params IEnumerable<SearchCriteria> Input)
	{
		return new OrSearchCriteria
		{
			Values = Input.ToArray().ToImmutableArray(),
		};
	}

	public static SearchCriteria IsNot(SearchCriteria Input)
	{
		return new NotSearchCriteria
		{
			Value = Input
		};
	}

	public static SearchCriteria IsLessThan(SearchValue Left, SearchValue Right)
	{
		return new LessThanSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	public static SearchCriteria IsLessThanOrEqualTo(SearchValue Left, SearchValue Right)
	{
		return new LessThanOrEqualToSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	public static SearchCriteria IsGreaterThan(SearchValue Left, SearchValue Right)
	{
		return new GreaterThanSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	public static SearchCriteria IsGreaterThanOrEqualTo(SearchValue Left, SearchValue Right)
	{
		return new GreaterThanOrEqualToSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	public static SearchCriteria IsEqualTo(SearchValue Left, SearchValue Right)
	{
		return new EqualToSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	public static SearchCriteria IsNotEqualTo(SearchValue Left, SearchValue Right)
	{
		return new NotEqualToSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	public static SearchCriteria Contains(SearchValue Left, SearchValue Right)
	{
		return new ContainsSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	/// <summary>
	/// Left is the value sought and Right is the collection field, as ParentId_Equals shows with
	/// IsIn(LiteralValue(id), Parents).
	/// </summary>
	public static SearchCriteria IsIn(SearchValue Left, SearchValue Right)
	{
		return new InSearchOperator
		{
			Left = Left,
			Right = Right,
		};
	}

	public static SearchValue FieldValue(string Name)
	{
		return new FieldSearchValue
		{
			Name = Name
		};
	}

	/// <summary>
	/// The overloads pick a record by argument type, and that choice decides the formatting.
	/// Strings and dates are quoted, while bools and longs are written bare.
	/// </summary>
	public static SearchValue LiteralValue(string Value)
	{
		return new StringSearchValue
		{
			Value = Value
		};
	}

	public static SearchValue LiteralValue(long Value)
	{
		return new LongSearchValue
		{
			Value = Value
		};
	}

	public static SearchValue LiteralValue(bool Value)
	{
		return new BoolSearchValue
		{
			Value = Value
		};
	}

	public static SearchValue LiteralValue(DateTimeOffset Value)
	{
		return new DateSearchValue
		{
			Value = Value
		};
	}

	/// <summary>
	/// Tests membership rather than equality. An entry matches when the given id is among its
	/// parents, so an entry with several parents matches on any one of them.
	/// </summary>
	public static SearchCriteria ParentId_Equals(string Value)
	{
		return IsIn(LiteralValue(Value), Parents);
	}

	public static SearchCriteria MimeType_IsEqualTo(string Value)
	{
		return IsEqualTo(MimeType, LiteralValue(Value));
	}

	public static SearchCriteria MimeType_IsFolder()
	{
		return MimeType_IsEqualTo(DriveEntryJsonMimeTypes.Google_Folder);
	}

	/// <summary>
	/// Compares the sharedWithMe field against a bare true or false literal.
	/// </summary>
	public static SearchCriteria SharedWithMe_IsEqualTo(bool Value)
	{
		return IsEqualTo(SharedWithMe, LiteralValue(Value));
	}
}
