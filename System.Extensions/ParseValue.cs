namespace System;

/// <summary>
/// A text handed to the As… parsers, e.g. "42".Parse().AsLong(); the text may be null.
/// </summary>
public readonly record struct ParseValue(string? Value);

public static partial class StringExtensions_Parse
{
	public static ParseValue Parse(this string? This) => new(This);

	/// <summary>
	/// Reads the text as a member of the enum T by name, ignoring case (or by number).
	/// </summary>
	public static StructParserContext<EnumParser<T>, T> AsEnum<T>(this ParseValue This) where T : struct => new(This, EnumParser<T>.Default);
}

/// <summary>
/// Turns a text into a value of T, reporting whether it could.
/// </summary>
public interface IStructParser<T> where T : struct
{
	bool TryGetValue(string? Input, out T Result);
}

/// <summary>
/// Reads enum members by name, ignoring case, or by number; derived parsers may add other texts.
/// </summary>
public record EnumParser<T> : IStructParser<T> where T : struct
{
	public static EnumParser<T> Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out T Result) => Enum.TryParse(Input, ignoreCase: true, out Result);
}

/// <summary>
/// A text paired with the parser that reads it.
/// </summary>
public readonly record struct StructParserContext<TParser, T>(ParseValue Input, TParser Parser)
	where TParser : IStructParser<T>
	where T : struct
{
	/// <summary>
	/// The parsed value, or Default when the text does not parse.
	/// </summary>
	public T? TryGetValue(T? Default = default) => Parser.TryGetValue(Input.Value, out var Result) ? Result : Default;

	/// <summary>
	/// The parsed value, or Default when the text does not parse.
	/// </summary>
	public T GetValue(T Default) => Parser.TryGetValue(Input.Value, out var Result) ? Result : Default;
}
