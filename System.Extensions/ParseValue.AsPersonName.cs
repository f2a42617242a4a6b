namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a person's name, e.g. "Dr. John Paul Smith" or "Smith, John Paul".
	/// </summary>
	public static PersonNameParserContext AsPersonName(this ParseValue This) => new(This);
}

/// <summary>
/// A text to be read as a person's name (see <see cref="EntityName.ParsePersonName"/>).
/// </summary>
public readonly record struct PersonNameParserContext(ParseValue Input)
{
	/// <summary>
	/// The parsed name; a blank text gives Default, or an empty name.
	/// </summary>
	public PersonName GetValue(PersonName? Default = null) => EntityName.ParsePersonName(Input.Value) ?? Default ?? new();
}
