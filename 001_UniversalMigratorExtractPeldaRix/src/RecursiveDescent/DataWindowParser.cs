using System.Collections.Immutable;
using System.Text;

namespace RecursiveDescent.Parsers.DataWindow;

/// <summary>
/// One item of a DataWindow definition, such as <c>column(x="37" y="4" name=lastname tag="a=1")</c>:
/// its name and its arguments. Each argument is keyed by its name with an "@" in front ("@x",
/// "@name"), compared without regard to case; a quoted value is unquoted and its "~" escapes
/// resolved, a bare or parenthesised value is kept as written.
/// </summary>
internal sealed record DataWindowMethod(string Name, ImmutableDictionary<string, string> Arguments);

/// <summary>
/// Reads the source system's DataWindow definition text: a sequence of items
/// <c>name(argument=value ...)</c>. Statements without an argument list (<c>release 9;</c>) are
/// skipped. An instance stands for one stored definition, whose text a derived class gives.
/// </summary>
internal class DataWindowParser
{
	/// <summary>
	/// The definition text this instance reads; empty where the definition is not at hand.
	/// </summary>
	protected virtual string Definition => string.Empty;

	/// <summary>
	/// The names of the definition's <c>column</c> items, in the order they stand.
	/// </summary>
	public IEnumerable<string> GetDataWindowColumns() =>
		(TryParse(Definition.AsSpan()) ?? [])
			.Where(x => string.Equals(x.Name, "column", StringComparison.OrdinalIgnoreCase))
			.Select(x => x.Arguments.TryGetValue("@name", out var Name) ? Name : string.Empty)
			.Where(x => x.Length > 0);

	/// <summary>
	/// The SQL that reads this definition's data content for the context's table. The statement
	/// text of the source system's content tables is not in this repository, so this gives the
	/// empty text.
	/// </summary>
	public string AsDataWindowDataContentCTE(DataWindowSqlContext Context) => string.Empty;

	/// <summary>
	/// Parses the text into its items; text that is not of this form gives null.
	/// </summary>
	public static List<DataWindowMethod>? TryParse(ReadOnlySpan<char> Input)
	{
		var Items = new List<DataWindowMethod>();
		var Position = 0;

		while (true)
		{
			SkipSpaces(Input, ref Position);
			if (Position >= Input.Length)
				return Items;

			var Name = ReadWord(Input, ref Position);
			if (Name.Length == 0)
			{
				// A separator or stray character between statements.
				if (Input[Position] is ';' or ',')
				{
					Position++;
					continue;
				}
				return null;
			}

			SkipSpaces(Input, ref Position);
			if (Position < Input.Length && Input[Position] == '(')
			{
				Position++;
				var Arguments = ReadArguments(Input, ref Position);
				if (Arguments is null)
					return null;
				Items.Add(new DataWindowMethod(Name, Arguments));
			}
			else
			{
				// A statement such as "release 9;": skip to its end.
				while (Position < Input.Length && Input[Position] is not ';' and not '\n')
					Position++;
			}
		}
	}

	private static ImmutableDictionary<string, string>? ReadArguments(ReadOnlySpan<char> Input, ref int Position)
	{
		var Arguments = ImmutableDictionary.CreateBuilder<string, string>(StringComparer.OrdinalIgnoreCase);

		while (true)
		{
			SkipSpaces(Input, ref Position);
			if (Position >= Input.Length)
				return null;
			if (Input[Position] == ')')
			{
				Position++;
				return Arguments.ToImmutable();
			}

			var Key = ReadWord(Input, ref Position);
			if (Key.Length == 0)
				return null;

			SkipSpaces(Input, ref Position);
			var Value = string.Empty;
			if (Position < Input.Length && Input[Position] == '=')
			{
				Position++;
				SkipSpaces(Input, ref Position);
				var Read = ReadValue(Input, ref Position);
				if (Read is null)
					return null;
				Value = Read;
			}

			// A repeated argument keeps its last value.
			Arguments["@" + Key] = Value;
		}
	}

	private static string? ReadValue(ReadOnlySpan<char> Input, ref int Position)
	{
		if (Position >= Input.Length)
			return null;

		if (Input[Position] is '"' or '\'')
			return ReadQuoted(Input, ref Position);

		if (Input[Position] == '(')
		{
			// A nested list, such as a column's type: kept as written.
			var Start = Position;
			var Depth = 0;
			while (Position < Input.Length)
			{
				var Char = Input[Position];
				if (Char is '"' or '\'')
				{
					if (ReadQuoted(Input, ref Position) is null)
						return null;
					continue;
				}
				Position++;
				if (Char == '(')
					Depth++;
				else if (Char == ')' && --Depth == 0)
					return Input[Start..Position].ToString();
			}
			return null;
		}

		var From = Position;
		while (Position < Input.Length && char.IsWhiteSpace(Input[Position]) is false && Input[Position] != ')')
		{
			// A bare value may carry its own argument list, such as char(20).
			if (Input[Position] == '(')
			{
				var Nested = ReadValue(Input, ref Position);
				if (Nested is null)
					return null;
				continue;
			}
			Position++;
		}
		return Input[From..Position].ToString();
	}

	/// <summary>
	/// Reads a quoted value; "~" escapes the next character (~" a quote, ~~ a tilde, ~t a tab,
	/// ~r and ~n the line breaks).
	/// </summary>
	private static string? ReadQuoted(ReadOnlySpan<char> Input, ref int Position)
	{
		var Quote = Input[Position++];
		var Text = new StringBuilder();

		while (Position < Input.Length)
		{
			var Char = Input[Position++];
			if (Char == Quote)
				return Text.ToString();

			if (Char == '~' && Position < Input.Length)
			{
				var Next = Input[Position++];
				Text.Append(Next switch
				{
					't' => '\t',
					'r' => '\r',
					'n' => '\n',
					_ => Next,
				});
				continue;
			}

			Text.Append(Char);
		}

		return null;
	}

	private static string ReadWord(ReadOnlySpan<char> Input, ref int Position)
	{
		var Start = Position;
		while (Position < Input.Length && (char.IsLetterOrDigit(Input[Position]) || Input[Position] is '_' or '.' or '#' or '$'))
			Position++;
		return Input[Start..Position].ToString();
	}

	private static void SkipSpaces(ReadOnlySpan<char> Input, ref int Position)
	{
		while (Position < Input.Length && char.IsWhiteSpace(Input[Position]))
			Position++;
	}
}

/// <summary>
/// What the content SQL of a definition is built for: the table and key it joins, the field that
/// orders its rows and the data fields it shows.
/// </summary>
internal sealed record DataWindowSqlContext(
	object Target_TableName,
	object Target_PrimaryKey,
	object PrimaryKeyField,
	string RowDisplayName,
	object RowIndexField_DataWindowSql,
	Func<string, int, string> FieldTransformValueSql,
	IEnumerable<string> VisibileDataFields);
