using System.Diagnostics.CodeAnalysis;

namespace CsvHelper;

/// <summary>
/// The project's own untyped CSV row, kept in the CsvHelper namespace: the file's header names by
/// position and this row's values by position. A header row read as a <see cref="DynamicCsv"/>
/// holds the names as its values too.
/// </summary>
public sealed record DynamicCsv : DisplayRecord
{
	/// <summary>
	/// The header names of the file, by column position.
	/// </summary>
	public ImmutableDictionary<int, string> IndexToHeaders { get; init; } = ImmutableDictionary<int, string>.Empty;

	/// <summary>
	/// This row's values, by column position.
	/// </summary>
	public ImmutableArray<string> Values { get; init; } = [];

	/// <summary>
	/// The value of the column: by its position when the reference has one within the row, else by
	/// the first column of its name (of the first of its names that the row has, for a
	/// <see cref="HeaderNamesReference"/>). False when the reference is null or names no column of the row.
	/// </summary>
	public bool TryGetValue(HeaderReference? Column, [NotNullWhen(true)] out string? Value)
	{
		if (Column?.Index is int Index && Index >= 0 && Index < Values.Length)
		{
			Value = Values[Index];
			return true;
		}

		if (Column is HeaderNamesReference { Names.IsDefaultOrEmpty: false } Names)
		{
			foreach (var Name in Names.Names)
			{
				if (TryGetValue(Name, out Value))
					return true;
			}
		}

		return TryGetValue(Column?.Name, out Value);
	}

	/// <summary>
	/// The value of the column, or null when the row has no such column.
	/// </summary>
	public string? TryGetValue(HeaderReference? Column) => TryGetValue(Column, out string? Value) ? Value : null;

	/// <summary>
	/// The value of the first column of this header name; false when the name is blank or absent.
	/// </summary>
	public bool TryGetValue(string? Name, [NotNullWhen(true)] out string? Value)
	{
		Value = null;
		if (Name.IsNotBlank())
		{
			foreach (var (Index, Header) in IndexToHeaders.OrderBy(x => x.Key))
			{
				if (string.Equals(Header, Name, StringComparison.Ordinal) && Index < Values.Length)
				{
					Value = Values[Index];
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// The value of the first column of this header name, or null when the row has none.
	/// </summary>
	public string? TryGetValue(string? Name) => TryGetValue(Name, out string? Value) ? Value : null;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Values.Take(5));
}
